// Stand-in for the custom controls library (CustomControl DLL): a text box for numbers that checks
// the decimals and the allowed range and writes the number back with DecimalPlace decimals.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace CustomControl.Windows.Forms
{
    public class CustomTextBox : TextBox
    {
        public int DecimalPlace { get; set; }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public bool UsedLimit { get; set; }
        public bool bOutOfRange { get; set; }
        public string errorMessage { get; set; } = "";
        public string errorTitle { get; set; } = "Input Error";

        public decimal Value
        {
            get
            {
                decimal value;
                decimal.TryParse(this.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value);
                return value;
            }
            set { this.Text = Format(value); }
        }

        private string Format(decimal value)
        {
            return value.ToString("F" + this.DecimalPlace, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Trims the text and rewrites a valid number with DecimalPlace decimals; otherwise leaves
        /// it, sets bOutOfRange and puts the allowed range in errorMessage.
        /// </summary>
        public void Sanitize()
        {
            string text = this.Text.Trim();
            decimal value;
            this.bOutOfRange = !decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value)
                || value != Math.Round(value, this.DecimalPlace)
                || (this.UsedLimit && (value < this.MinValue || value > this.MaxValue));
            this.errorMessage = !this.bOutOfRange ? ""
                : this.UsedLimit ? "Enter a number from " + Format(this.MinValue) + " to " + Format(this.MaxValue) + "."
                : "Enter a number with at most " + this.DecimalPlace + " decimal places.";
            this.Text = this.bOutOfRange ? text : Format(value);
        }
    }
}
