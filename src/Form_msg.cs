using System.Windows.Forms;

namespace PC_Link
{
    /// <summary>
    /// Message window shown while the sales are posted to QuickBooks.
    /// </summary>
    public partial class Form_msg : Form
    {
        public Form_msg()
        {
            InitializeComponent();
        }
    }
}
