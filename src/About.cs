/*
 * Dialog showing the program name and the running assembly's version, filled in when constructed.
 */
using System.Reflection;
using System.Windows.Forms;

namespace C4D_App
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            lbVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
