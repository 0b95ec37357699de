using System.Reflection;
using System.Windows.Forms;

namespace TORRALIN
{
    /// <summary>
    /// Product name, version and copyright from the program's assembly.
    /// </summary>
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();

            Assembly a = Assembly.GetExecutingAssembly();
            object[] product = a.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            object[] copyright = a.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            // Without a product attribute the assembly name stands in.
            labelProductName.Text = product.Length > 0 ? ((AssemblyProductAttribute)product[0]).Product : a.GetName().Name;
            labelVersion.Text = "Version " + a.GetName().Version.ToString();
            labelCopyright.Text = copyright.Length > 0 ? ((AssemblyCopyrightAttribute)copyright[0]).Copyright : "";
            this.Text = "About " + labelProductName.Text;
        }
    }
}
