using System.Windows.Forms;

namespace PC_Link
{
    /// <summary>
    /// Version dialog: the program's name and version.
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            ProductNameLabel.Text = Application.ProductName;
            VersionLabel.Text = "Version " + Application.ProductVersion;
        }
    }
}
