/*
 * Lets the user pick a USB, scanned network or address-book connection to a monitor and asks the
 * parent form to open that port. Choosing the network option's tab reloads the cached scan list,
 * and the Find button runs a background scan that broadcasts a UDP probe, checks each responder
 * over TCP with a checksummed reply, and fills the bound grid through Invoke before caching the
 * list to XML. The Advanced tab fills the IP and port fields from the address book file.
 * buttonConnect_Click stores the outcome in _bPortReady, which getPortName and bPortReady expose
 * after the dialog closes.
 */
using System;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Net.NetworkInformation;
using System.Data;
using System.Net.Sockets;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

namespace TORRALIN
{
    public partial class FormConnection : Form
    {
        /// <summary>
        /// Set only by the first constructor; the other two leave it null, and buttonConnect_Click
        /// then just records whether USB was chosen without opening anything.
        /// </summary>
        MainSMBRCForm mParent;
		bool _bPortReady = false;
        /// <summary>
        /// Shared with searchUXTM, which replaces it on every successful TCP connect during a scan.
        /// </summary>
        NetworkStream _NcStream;

        public FormConnection(MainSMBRCForm form)
        {
            InitializeComponent();    
            mParent = form;

            this.initDataGridView();


        }

        public FormConnection(UXCT60.MainSMBRCForm form)
        {
            InitializeComponent();
            this.initDataGridView();
        }

        public FormConnection(INTEGRATED.MainSMBRCForm form)
        {
            InitializeComponent();
            this.initDataGridView();
        }

        /// <summary>
        /// Shown modally by the ELSi form; only the USB choice counts there.
        /// </summary>
        public bool getPortName()
        {
            this.ShowDialog();
            return _bPortReady;
        }

        /// <summary>
        /// Wraps the local table in a BindingSource, which replaces the DataSet the designer bound.
        /// Turning off AllowUserToAddRows keeps a blank new row out of the grid, so every row is a
        /// found device.
        /// </summary>
        private void initDataGridView()
        {
            BindingSource bs = new BindingSource();

            bs.DataSource = this.dataSetUXTMLocal;
            bs.DataMember = this.dataSetUXTMLocal.Tables[0].TableName;
            
            this.dataGridViewAvaliableUXTM.DataSource = bs;

            this.dataGridViewAvaliableUXTM.AllowUserToAddRows = false;

            this.dataGridViewAvaliableUXTM.Refresh();

        }

        public bool bPortReady
        {
            get
            {
                return _bPortReady;
            }
        }

        /// <summary>
        /// Resets the flag first so a failed attempt never leaves an earlier success standing. The
        /// Network branch reads the selected grid row; with no row selected the index throws, the
        /// empty catch swallows it, and the flag stays false. On success the status reads "Ready",
        /// the button's DialogResult becomes OK and the form closes, which returns control to
        /// ShowDialog in getPortName.
        /// </summary>
        private void buttonConnect_Click(object sender, EventArgs e)
        {

			_bPortReady = false;
			
			if (mParent == null) _bPortReady = this.radioButtonUSB.Checked;
			else if (this.radioButtonUSB.Checked)
			{
                _bPortReady = mParent.openPort("USB", "", "");
			}
            else if (this.radioButtonNetwork.Checked)
            {
                try
                {
                    DataRowView rowView = (DataRowView)this.dataGridViewAvaliableUXTM.SelectedRows[0].DataBoundItem;
                    _bPortReady = mParent.openPort("Network",
                             (string)rowView["IP"],
                             (string)rowView["PortNumber"]);
                }
                catch { }
            }
            else if (this.radioButtonAdvanced.Checked)
            {
                _bPortReady = mParent.openPort("Network",
                         this.ipAddressControlIP.Text,
                         this.textBoxPortNumber.Text);
            }

           
            
			if (_bPortReady)
			{
                this.toolStripStatusLabelConnectStatus.Text = "Ready";
				this.buttonConnect.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				this.toolStripStatusLabelConnectStatus.Text = "Not Ready";
			}
			
			
        }

        private void buttonConnect_MouseHover(object sender, EventArgs e)
        {
            this.setButtonMouseHoverImage(this.buttonConnect);
        }

        private void buttonConnect_MouseDown(object sender, MouseEventArgs e)
        {
            
            this.setButtonMouseDownImage(this.buttonConnect);            
        }

        private void buttonConnect_MouseLeave(object sender, EventArgs e)
        {
            this.setButtonMouseLeaveImage(this.buttonConnect);    
        }

        /// <summary>
        /// Ignores clicks while a scan is running, since RunWorkerAsync on a busy worker would
        /// throw. Clears the old rows and shows the animated status picture until
        /// RunWorkerCompleted hides it.
        /// </summary>
        private void buttonFindUXTM_Click(object sender, EventArgs e)
        {
            if (this.backgroundWorker1.IsBusy)
            {
                return;
            }
            this.dataSetUXTMLocal.Clear();
            this.dataGridViewAvaliableUXTM.Invalidate();
            this.toolStripStatusLabelConnectStatus.Text = "Searching monitor...";
            this.pictureBoxStatus.Enabled = true;
            this.pictureBoxStatus.Visible = true;
            this.backgroundWorker1.RunWorkerAsync();
            
        }

        private void buttonFindUXTM_MouseHover(object sender, EventArgs e)
        {
            this.setButtonMouseHoverImage(this.buttonFindUXTM);
        }

        private void buttonFindUXTM_MouseDown(object sender, MouseEventArgs e)
        {
            this.setButtonMouseDownImage(this.buttonFindUXTM);            
        }

        private void buttonFindUXTM_MouseLeave(object sender, EventArgs e)
        {
            this.setButtonMouseLeaveImage(this.buttonFindUXTM);    
        }

        /// <summary>
        /// The three radio handlers map USB, Network and Advanced to tab indices 0, 1 and 2;
        /// changing the index fires wizardTabControlConnectionDetail_SelectedIndexChanged.
        /// </summary>
        private void radioButtonUSB_Click(object sender, EventArgs e)
        {
            this.wizardTabControlConnectionDetail.SelectedIndex = 0;
            this.groupBoxConnectionDetail.Text = "USB";
        }

        private void radioButtonNetwork_Click(object sender, EventArgs e)
        {
            this.wizardTabControlConnectionDetail.SelectedIndex = 1;
            this.groupBoxConnectionDetail.Text = "Network";
        }

        private void radioButtonAdvanced_Click(object sender, EventArgs e)
        {
            this.wizardTabControlConnectionDetail.SelectedIndex = 2;
            this.groupBoxConnectionDetail.Text = "Advanced";
        }

        private void setButtonMouseDownImage(Button b)
        {
            b.Image = Properties.Resources.ThemeButtonDown;
        }

        private void setButtonMouseHoverImage(Button b)
        {
            b.Image = Properties.Resources.ThemeButtonOver;
        }

        private void setButtonMouseLeaveImage(Button b)
        {
            b.Image = Properties.Resources.ThemeButtonOut;
        }

        /// <summary>
        /// Find is enabled only on tab 1, which also reloads the cached scan list; tab 2 loads the
        /// address book into the drop-down.
        /// </summary>
        private void wizardTabControlConnectionDetail_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.wizardTabControlConnectionDetail.SelectedIndex == 1)
            {
                this.buttonFindUXTM.Enabled = true;
                this.loadUXTMsLocal();
            }
            else
            {
                this.buttonFindUXTM.Enabled = false;
                if (this.wizardTabControlConnectionDetail.SelectedIndex == 2)
                {
                    this.loadAddressBook();
                }
            }
            
        }

        /// <summary>
        /// Scan state shared by ScanXPort and PopulateXPort: the number of replies kept, each
        /// reply's bytes and its sender address, with room for 100 devices.
        /// </summary>
        byte totalXPort = 0;
        Byte[][] receiveBytes = new Byte[100][];
        IPAddress[] ipAddress = new IPAddress[100];
        /// <summary>
        /// Overwritten by searchUXTM and read by PopulateXPort right after each successful check,
        /// so the two calls must stay in that order.
        /// </summary>
        string serialNumber = "";
        string modelNumber = "";

        

        /// <summary>
        /// Broadcasts one probe, then keeps receiving until the 3000 ms ReceiveTimeout raises a
        /// SocketException or 100 replies are stored. Replies under 26 bytes are skipped without
        /// counting, because PopulateXPort reads bytes 24 and 25.
        /// </summary>
        void ScanXPort()
        {
            UdpClient udpClient = new UdpClient();
            int port;
            port = 30718;
            udpClient.EnableBroadcast = true;

            udpClient.Client.ReceiveTimeout = 3000;
            IPEndPoint remoteEP = new IPEndPoint(IPAddress.Broadcast, port);

            // Sends a message to the XPort control server.
            Byte[] sendBytes = new Byte[] { 0x00, 0x01, 0x00, 0xe0 };
            udpClient.Send(sendBytes, sendBytes.Length, remoteEP);

            byte i = 0;

            try
            {
                while (i < receiveBytes.Length)
                {
                    Byte[] received = udpClient.Receive(ref remoteEP);
                    if (received == null || received.Length < 26)
                    {
                        continue;
                    }
                    receiveBytes[i] = received;
                    ipAddress[i] = remoteEP.Address;
                    i++;
                }
            }
            catch (SocketException)
            {
            }
            // Runs after the catch, so the count is kept whether the loop ended by timeout or by
            // filling the arrays.
            totalXPort = i;
        }

        /// <summary>
        /// Runs on the worker thread, so every change to the grid-bound table is marshalled to the
        /// UI thread through Invoke.
        /// </summary>
        void PopulateXPort()
        {
            uint port;
            byte j = 0;
            this.Invoke((MethodInvoker)delegate { this.dataSetUXTMLocal.Tables[0].Rows.Clear(); });
            
            
            for (uint i = 0; i < totalXPort; i++)
            {
                DataRow dataRow = this.dataSetUXTMLocal.Tables[0].NewRow();

                string IP = ipAddress[i].ToString();
                dataRow["IP"] = IP;
                // The port is little-endian in bytes 24 (low) and 25 (high): 0x11 at 24 and 0x27
                // at 25 give 0x2711 = 10001.
                port = receiveBytes[i][25];
                port <<= 8;
                port |= receiveBytes[i][24];

                

                // Only devices that answer the TCP check get a row; DeviceNumber counts those
                // alone, so two good devices among five replies are numbered 1 and 2.
                if (searchUXTM(IP, port.ToString()))
                {
                    dataRow["IP"] = IP;
                    dataRow["PortNumber"] = port.ToString();
                    dataRow["SerialNumber"] = "";
                    dataRow["DeviceNumber"] = j+1;
                    dataRow["serialNumber"] = this.serialNumber;
                    dataRow["modelNumber"] = this.modelNumber;
                    this.Invoke((MethodInvoker)delegate { this.dataSetUXTMLocal.Tables[0].Rows.Add(dataRow); });
                    j++;
                }
            }

            // Caches the finished list on the UI thread once all rows are added.
            this.Invoke((MethodInvoker)this.saveUXTMsLocal);
        }

        

        /// <summary>
        /// Connects over TCP, sends a fixed 7-byte request and gathers replies into a 200-byte
        /// buffer until a full frame passes the check below; true only when that happens. A failed
        /// connect returns false without reading. The client is closed on every path.
        /// </summary>
        bool searchUXTM(string IP,string portNumber)
        {            
            bool status = false;
            var client = new System.Net.Sockets.TcpClient();

            try
            {
                client.Connect(IP, Int32.Parse(portNumber));

                this._NcStream = client.GetStream();

                _NcStream.ReadTimeout = 5000;

                status = true;
            }
            catch
            {
            }

            bool valid = false;

            if (status)
            {
                int dataLength, i;
                UInt32 length;
                int sum;

                byte[] reply = { 0xdb, 0x00, 0x02, 0xFF, 0x17, 0xe8, 0xde };
                byte[] response = new byte[200];
                byte[] dataRead = new byte[200];

                this._NcStream.Write(reply, 0, 7);

                // Up to 500 read attempts. Each Read can wait up to the 5000 ms ReadTimeout, and
                // a read error or timeout ends the attempts.
                UInt32 count = 500;
                UInt32 pointer = 0;
                while ((!valid) && (count != 0))
                {
                    try
                    {
                        dataLength = this._NcStream.Read(dataRead, 0, dataRead.Length);

                        // The pointer bound stops copying once 200 bytes are held; later bytes are
                        // dropped.
                        for (i = 0; i < dataLength && pointer < response.Length; i++)
                        {
                            response[pointer] = dataRead[i];
                            pointer++;
                        }
                    }
                    catch (Exception) { break; }
                    // A frame counts only when the last byte held is 0xDE and bytes 1 to 72 sum to
                    // a multiple of 256; a sum of 0x300 masks to 0 and passes.
                    length = 74;
                    if (pointer > 2)
                    {
                        if (response[pointer - 1] == 0xDE)
                        {
                            length--;
                            sum = 0;
                            for (int j = 1; j < length; j++)
                            {
                                sum += response[j];
                            }
                            sum &= 0xFF;
                            if (sum == 0)
                            {
                                this.serialNumber = "";
                                this.modelNumber = "";

                                // Serial and model are 25 single-byte characters each, from
                                // offsets 5 to 29 and 30 to 54, cast straight to char.
                                for (i = 0; i < 25; i++)
                                {
                                    this.serialNumber += ((char)response[5 + i]).ToString();
                                }
                                for (i = 0; i < 25; i++)
                                {
                                    this.modelNumber += ((char)response[30 + i]).ToString();
                                }
                                valid = true;
                            }
                        }
                    }

                    count--;
                }
                if (count == 0)
                {
                    valid = false;
                }
            }
            else
            {
                valid = false;
            }
            try
            {
                client.Close();
            }
            catch { }
            return valid;
        }

        /// <summary>
        /// Writes the table to LocalUXTMs.xml under the configurator path when Utility reports the
        /// directory writable; otherwise it calls loadAddressBook. Any exception is swallowed.
        /// </summary>
        void saveUXTMsLocal()
        {
            try
            {
                if (Utility.IsDirectoryWritable(true, ""))
                {
                    this.dataSetUXTMLocal.WriteXml(Utility.configuratorFilePath + "\\LocalUXTMs.xml");
                }
                else
                {
                    loadAddressBook();
                }
            }
            catch { }
        }

        /// <summary>
        /// A missing or unreadable file leaves the table empty, since the exception is swallowed
        /// after Clear.
        /// </summary>
        void loadUXTMsLocal()
        {
            try
            {
                this.dataSetUXTMLocal.Clear();
                this.dataSetUXTMLocal.ReadXml(Utility.configuratorFilePath + "\\LocalUXTMs.xml");

            }
            catch { }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            ScanXPort();

            PopulateXPort();
       }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the UI thread after PopulateXPort finishes and sorts the grid by its first
        /// column, Device #.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.pictureBoxStatus.Enabled = false;
            this.pictureBoxStatus.Visible = false;
            this.toolStripStatusLabelConnectStatus.Text = "Done.";
            this.dataGridViewAvaliableUXTM.Invalidate();
            this.dataGridViewAvaliableUXTM.Sort(this.dataGridViewAvaliableUXTM.Columns[0], ListSortDirection.Ascending);
            

        }
        /// <summary>
        /// When the file loads but has no rows, a warning explains how to add a monitor; read
        /// failures are silent and leave the drop-down as it was.
        /// </summary>
        private void loadAddressBook()
        {
            try
            {
                this.dataSetAddressBook.Clear();
                this.dataSetAddressBook.ReadXml(Utility.configuratorFilePath + "\\AddressBook.xml");
                if (this.dataSetAddressBook.Tables[0].Rows.Count > 0)
                {
                    this.populateAddressDropDownList();
                }
                else
                {
                    MessageBox.Show("There is no monitor setup in address book. \r\n\r\nPlease go 'File\\Monitor Address Book' to setup new monitor.", "Monitor Address", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch { }
        }

        /// <summary>
        /// Items are added in row order, so a combo index is also a row index in the address table.
        /// Setting SelectedIndex to 0 raises SelectedIndexChanged, which already fills the details
        /// before the explicit call below.
        /// </summary>
        private void populateAddressDropDownList()
        {
            this.comboBoxAddressName.Items.Clear();

            for (int i = 0; i < this.dataSetAddressBook.Tables[0].Rows.Count; i++)
            {
                this.comboBoxAddressName.Items.Add(this.dataSetAddressBook.Tables[0].Rows[i]["Location"]);
            }
            this.comboBoxAddressName.SelectedIndex = 0;

            this.populateAddressDetail();
        }

        /// <summary>
        /// Casts the cells to string, so the IPAddress and PortNumber columns must hold strings for
        /// each row.
        /// </summary>
        private void populateAddressDetail()
        {
            this.ipAddressControlIP.Text = (string)this.dataSetAddressBook.Tables[0].Rows[this.comboBoxAddressName.SelectedIndex]["IPAddress"];
            this.textBoxPortNumber.Text = (string)this.dataSetAddressBook.Tables[0].Rows[this.comboBoxAddressName.SelectedIndex]["PortNumber"];

        }

        private void comboBoxAddressName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxAddressName.SelectedIndex < this.dataSetAddressBook.Tables[0].Rows.Count)
            {
                this.populateAddressDetail();
            }
        }
    }
}
