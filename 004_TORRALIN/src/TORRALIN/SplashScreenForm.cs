using System;
using System.Windows.Forms;

namespace TORRALIN
{
    /// <summary>
    /// Small status window shown on its own thread while the main form works. The static members
    /// are called from the main form's thread; the splash polls them with its timer, so no call
    /// crosses threads. Starts and closes are counted, so the n-th close ends the n-th splash even
    /// when it comes before that splash's thread has run.
    /// </summary>
    public partial class SplashScreenForm : Form
    {
        private static int shown = 0;
        private static int closed = 0;
        private static string statusText = "";
        private int number;

        public SplashScreenForm()
        {
            InitializeComponent();
        }

        public static bool isSplashScreenOn
        {
            get { return shown > closed; }
        }

        /// <summary>
        /// ThreadStart: runs the splash until CloseSplashScreen.
        /// </summary>
        public static void ShowSplashScreen()
        {
            SplashScreenForm f = new SplashScreenForm();
            f.number = ++shown;
            Application.Run(f);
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
