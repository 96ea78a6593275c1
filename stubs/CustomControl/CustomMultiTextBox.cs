// Stand-in for the custom controls library (CustomControl DLL): a multiline text box that carries
// its line and column limits; the form enforces them in its TextChanged handler.
using System.Windows.Forms;

namespace CustomControl.Windows.Forms
{
    public class CustomMultiTextBox : TextBox
    {
        public int MaxLine { get; set; }
        public int MaxColumn { get; set; }

        public CustomMultiTextBox()
        {
            this.Multiline = true;
        }
    }
}
