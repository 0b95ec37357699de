using System;
using System.Threading;
using System.Windows.Forms;

namespace TORRALIN
{
    /// <summary>
    /// Small status window shown while the main form works. The thread the callers start only
    /// posts the window to the thread of the form that created the last splash object, so all
    /// windows stay on one UI thread. The splash polls the static members with its timer. Starts
    /// and closes are counted, so the n-th close ends the n-th splash even when it comes before
    /// that splash is shown.
    /// </summary>
    public partial class SplashScreenForm : Form
    {
        private static int shown = 0;
        private static int closed = 0;
        private static string statusText = "";
        private static SynchronizationContext ui;
        private int number;

        public SplashScreenForm()
        {
            InitializeComponent();
            ui = SynchronizationContext.Current ?? ui;
        }

        public static bool isSplashScreenOn
        {
            get { return shown > closed; }
        }

        /// <summary>
        /// ThreadStart: shows the splash until CloseSplashScreen.
        /// </summary>
        public static void ShowSplashScreen()
        {
            int n = ++shown;
            ui.Post(delegate { SplashScreenForm f = new SplashScreenForm(); f.number = n; f.Show(); }, null);
        }

        public static void CloseSplashScreen()
        {
            closed++;
            statusText = "";
        }

        public static void UdpateStatusText(string text)
        {
            statusText = text;
        }

        private void SplashScreenForm_Load(object sender, EventArgs e)
        {
            timerStatus.Start();
        }

        private void timerStatus_Tick(object sender, EventArgs e)
        {
            if (closed >= number)
                Close();
            else
                labelStatus.Text = statusText;
        }
    }

    /// <summary>
    /// The name the main forms use for the splash calls.
    /// </summary>
    public class SplashScreen : SplashScreenForm
    {
    }
}
