using System;
using System.Globalization;
using System.IO;

namespace PC_Link
{
    /// <summary>
    /// Folders of the program and prices in the current culture's currency decimals.
    /// </summary>
    public static class Env
    {
        public static string GetTempFolder()
        {
            return Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar);
        }

        public static string GetDefaultUserFolder()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "PC_Link");
        }

        public static void CreateUserFolder(string path)
        {
            Directory.CreateDirectory(path);
        }

        public static int GetCurrencyDecimalDigits()
        {
            return CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits;
        }

        /// <summary>
        /// Locale data; the first character is the decimal separator.
        /// </summary>
        public static string GetLCData()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        private static decimal PriceBase()
        {
            return (decimal)Math.Pow(10, GetCurrencyDecimalDigits());
        }

        /// <summary>
        /// Minor units to price text: 12345 becomes "123.45" with two decimals.
        /// </summary>
        public static string UintToPrice(uint value)
        {
            return (value / PriceBase()).ToString("F" + GetCurrencyDecimalDigits(), CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Price to minor units: 123.45 becomes 12345 with two decimals.
        /// </summary>
        public static UInt64 DecimalPriceToUint64(decimal price)
        {
            return (UInt64)Math.Round(price * PriceBase());
        }

        /// <summary>
        /// Price text to minor units: "1.05" becomes 105 with two decimals; text that is no number gives 0.
        /// </summary>
        public static decimal StringToTax(string text)
        {
            decimal value;
            decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out value);
            return value * PriceBase();
        }
    }
}
