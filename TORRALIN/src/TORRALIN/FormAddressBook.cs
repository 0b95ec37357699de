using System;
using System.Windows.Forms;

namespace TORRALIN
{
    /// <summary>
    /// Edits AddressBook.xml, which FormConnection reads into a data set of the same schema
    /// (NewDataSet / Table1: Location, IPAddress, PortNumber).
    /// </summary>
    public partial class FormAddressBook : Form
    {
        public FormAddressBook()
        {
            InitializeComponent();
            // Set again once the table exists: Mono drops a DataMember the data set lacks at design init.
            this.bindingSourceAddressBook.DataMember = "Table1";
        }

        private void FormAddressBook_Load(object sender, EventArgs e)
        {
            // A missing file leaves the book empty.
            try
            {
                this.dataSetAddressBook.Clear();
                this.dataSetAddressBook.ReadXml(Utility.configuratorFilePath + "\\AddressBook.xml");
            }
            catch { }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            this.dataGridViewAddressBook.EndEdit();
            this.bindingSourceAddressBook.EndEdit();
            this.dataSetAddressBook.WriteXml(Utility.configuratorFilePath + "\\AddressBook.xml");
        }
    }
}
