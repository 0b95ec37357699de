using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TORRALIN.Tests
{
    /// <summary>
    /// The program as a user meets it: the device stand-in started with a readings file, the monitor's address written
    /// where the connect dialog reads it, the main form opened as Program.Main opens it, and dialogs answered.
    /// </summary>
    sealed class Rig : IDisposable
    {
        public static readonly string Root = FindRoot();
        static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly DeviceStandIn.Device Device;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "torralin-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = new List<string>();
        /// <summary>Answers for the next dialogs of a type, in order; a message box without one is answered Yes/OK.</summary>
        public readonly List<KeyValuePair<Type, Action<Form>>> Answers = new List<KeyValuePair<Type, Action<Form>>>();
        public MainSMBRCForm Main;
        readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 50 };

        public Rig(params string[] readings)
        {
            Directory.CreateDirectory(Dir);
            // The program's network list and address book live here, not in the user's own folder.
            Utility.configuratorFilePath = Path.Combine(Dir, "Configurator");
            string ini = Path.Combine(Dir, "readings.ini");
            File.WriteAllLines(ini, File.ReadAllLines(Path.Combine(Root, "stubs", "DeviceStandIn", "readings.ini")).Concat(readings));
            Device = new DeviceStandIn.Device(ini);
            Device.Start(0, 0);
            Environment.SetEnvironmentVariable("FTDI_STANDIN", "127.0.0.1:" + Device.FtdiPort);
            Environment.SetEnvironmentVariable("EXCEL_STANDIN_LOG", Path.Combine(Dir, "excel.log"));
            string path = Environment.GetEnvironmentVariable("PATH");
            string excel = Path.Combine(Root, "stubs", "excel");
            if (!path.StartsWith(excel)) Environment.SetEnvironmentVariable("PATH", excel + ":" + path);
            Directory.CreateDirectory(Utility.configuratorFilePath);
            File.WriteAllText(Utility.configuratorFilePath + "\\LocalUXTMs.xml",
                "<UXTMs_on_Local_Network><TableLocal><IP>127.0.0.1</IP><PortNumber>" + Device.TcpPort +
                "</PortNumber><SerialNumber>S1</SerialNumber><DeviceNumber>1</DeviceNumber><ModelNumber>M1</ModelNumber></TableLocal></UXTMs_on_Local_Network>");
            dialogs.Tick += AnswerDialogs;
            dialogs.Start();
        }

        static string FindRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(d, "stubs"))) d = Path.GetDirectoryName(d);
            return d;
        }

        /// <summary>Opens the main form as Program.Main does.</summary>
        public MainSMBRCForm Open()
        {
            Main = new MainSMBRCForm();
            Main.Show();
            Pump(200);
            return Main;
        }

        /// <summary>Opens the main form and connects to the stand-in from the connect dialog's network list.</summary>
        public MainSMBRCForm Connect()
        {
            if (Main == null) Open();
            When<FormConnection>(f =>
            {
                Ui.Find<RadioButton>(f, "radioButtonNetwork").PerformClick();
                var grid = Ui.Find<DataGridView>(f, "dataGridViewAvaliableUXTM");
                grid.Rows[0].Selected = true;
                Ui.Find<Button>(f, "buttonConnect").PerformClick();
            });
            Get<ToolStripButton>("toolStripButtonConnect").PerformClick();
            WaitFor(() => Get<bool>("bUXTMConnected"));
            Pump(500);
            return Main;
        }

        /// <summary>Runs the main form's message loop as Program.Main does and selects a node in it, as a click does; true
        /// when the loop ends by itself (the program ends) within the time, else it is ended here.</summary>
        public bool Run(string node, int seconds = 20)
        {
            var tree = Get<TreeView>("treeView1");
            var run = new ApplicationContext(Main);
            bool ended = true;
            var start = new System.Windows.Forms.Timer { Interval = 1 };
            var stop = new System.Windows.Forms.Timer { Interval = seconds * 1000 };
            start.Tick += (s, e) => { start.Stop(); tree.SelectedNode = tree.Nodes.Find(node, true)[0]; };
            // Without a main form the quit goes to Mono's own window, which the loop always receives.
            stop.Tick += (s, e) => { stop.Stop(); ended = false; run.MainForm = null; run.ExitThread(); };
            start.Start();
            stop.Start();
            Application.Run(run);
            stop.Stop();
            return ended;
        }

        /// <summary>Answers the next file dialog (Mono shows it as CommonDialog's internal form) with this file name and
        /// Open or Save, or with Cancel for none; again on the next tick while the dialog stays open.</summary>
        public void AnswerFile(string file)
        {
            Answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic), d =>
            {
                var dialog = d.GetType().GetField("owner", Any).GetValue(d);
                var view = typeof(FileDialog).GetField("mwfFileView", Any).GetValue(dialog);
                var thumbs = view.GetType().GetField("thumbCreator", Any);
                // Mono lists the folder on a thread, then makes thumbnails of its images (the program's logo lies in the
                // test's folder) on another, which deadlocks with the dialog's close: await the list, stop and drop it.
                try { WaitFor(() => thumbs.GetValue(view) != null, 5); } catch (TimeoutException) { }
                var t = thumbs.GetValue(view);
                if (t != null) { t.GetType().GetField("stopped", Any).SetValue(t, true); thumbs.SetValue(view, null); }
                Pump(100);
                if (file != null) ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = file;
                Pump(300);  // lets Mono's completion list for the name box settle before the click
                ((Button)typeof(FileDialog).GetField(file == null ? "cancelButton" : "openSaveButton", Any).GetValue(dialog)).PerformClick();
                if (d.DialogResult == DialogResult.None) AnswerFile(file);
            }));
        }

        public void When<T>(Action<Form> answer) where T : Form
        {
            Answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), answer));
        }

        void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f == Main || !f.Visible || f.IsDisposed) continue;
                int i = Answers.FindIndex(a => a.Key.IsInstanceOfType(f));
                if (i >= 0)
                {
                    var a = Answers[i].Value;
                    Answers.RemoveAt(i);
                    a(f);
                }
                else if (f.GetType().FullName.EndsWith("MessageBoxForm"))
                {
                    Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                    var b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Contains("Yes")) ?? f.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Contains("OK")) ?? f.Controls.OfType<Button>().First();
                    b.PerformClick();
                }
            }
        }

        public T Get<T>(string field)
        {
            for (Type t = Main.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(f.IsStatic ? null : Main);
            }
            throw new MissingFieldException(field);
        }

        /// <summary>Selects a tree node by name, as a click on it does.</summary>
        public void Select(string node)
        {
            var tree = Get<TreeView>("treeView1");
            tree.SelectedNode = tree.Nodes.Find(node, true)[0];
            Pump(300);
        }

        public static void Pump(int ms)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(5); }
        }

        public static void WaitFor(Func<bool> done, int seconds = 20)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.Elapsed.TotalSeconds > seconds) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>The requests the stand-in received with this command byte, payload only.</summary>
        public List<byte[]> Sent(byte command, char link = 'T')
        {
            lock (Device.Received)
                return Device.Received.Where((r, i) => r[0] == command && Device.Links[i] == link).Select(r => r.Skip(1).ToArray()).ToList();
        }

        public void Dispose()
        {
            dialogs.Stop();
            // Splash counts are static: a splash this test left open must not keep the next test's splash up.
            while (SplashScreen.isSplashScreenOn) SplashScreen.CloseSplashScreen();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { if (!f.InvokeRequired) try { f.Hide(); f.Dispose(); } catch { } }
            Device.Stop();
        }
    }
}
