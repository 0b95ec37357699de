using System.Windows.Forms;

namespace StringSummary
{
    public partial class StringSummary : UserControl
    {
        public StringSummary()
        {
            // Child controls exist only once this returns; touch none before it.
            InitializeComponent();
        }
    }
}
