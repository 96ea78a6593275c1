/*
 * Validates and adjusts a tax table grid, manages the tax type radio buttons, and loads, edits,
 * stores and transfers logo text and clerk records for the main form. Grid editing works in two
 * stages: CellValidating checks a cell and sets the TaxGridErr or TaxAmountGridErr flag, and
 * CellEndEdit then reformats the cell only when neither flag is set. Logo text goes from the XML
 * file or a newly created record set into m_file_LOGOTEXT, then into LogoTextBox. Edits flow back
 * into the records before they are sent or saved. Clerk data is loaded into m_file_CLERK, which is
 * left null when there are no records, and the list and buttons are enabled or disabled from that
 * state.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Media;
using System.Security.Permissions;
using CustomControl.Windows.Forms;
using EcrDataCtrl;
using EcrDataCtrl.Format;
using EcrDataCtrl.Format.FileData;

using EcrDataCtrl.Format.TableDataEnum;
using EcrDataCtrl.Format.FileDataEnum;

using ECR = System.Byte;
using ECRp1 = System.UInt16;
using ECRp2 = System.UInt16;
using ECRp3 = System.String;

namespace PC_Link
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Only two kinds of cell are checked: row 0 of column 0, and every row of column 1. Both
        /// use the same decimal-place count: if the text has one decimal point, the count is the
        /// number of characters after it. With no point the count stays -1, which always passes.
        /// With two points the count is forced to DecimalDigits + 1 so the check fails. For
        /// example, "1.234" with 2 currency digits has the point at index 1, so 5 - 2 = 3 digits,
        /// and it is rejected.
        /// </summary>
        private void TaxGrid1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView Grid = (DataGridView)sender;
            string strBuf = "";
            uint nBuf = 0;

            bool bChanged = Grid.IsCurrentCellDirty;

            // Row 0, column 0 is the only column-0 cell validated here; the other column-0 cells
            // are filled in by the column-1 branch.
            if (e.ColumnIndex == 0 && e.RowIndex == 0)
            {
                // The flag is cleared on every validation so that a previous failure stops
                // blocking CellEndEdit once the input is corrected.
                TaxGridErr = false;
                if (e.FormattedValue.ToString() == "")
                {
                    return;
                }
                strBuf = e.FormattedValue.ToString();
                int nBufLength;

                int DecimalDigits = Env.GetCurrencyDecimalDigits();
                decimal Base = (decimal)Math.Pow(10, DecimalDigits);

                decimal nm = Env.StringToTax(strBuf);

                nBuf = (uint)nm;
                nBufLength = strBuf.IndexOf(DecimalPoint);
                if (nBufLength != -1)
                {
                    string strBuf2 = strBuf.Substring(nBufLength + 1);
                    if (strBuf2.IndexOf(DecimalPoint) != -1)
                        nBufLength = DecimalDigits + 1;
                    else
                    {
                        nBufLength = nBufLength + 1;
                        nBufLength = strBuf.Length - nBufLength;
                    }
                }

                // The maximum is shown to the user divided by 10^DecimalDigits, the same scale
                // that the column-0 values are formatted at by UintToPrice.
                if (nBuf > MAX_INIT_TAX || nBufLength > DecimalDigits)
                {
                    string strBuf3 = "";
                    if (nBuf > MAX_INIT_TAX)
                        strBuf3 = string.Format(Properties.Resources.ERROR_MAX_VALUE, (decimal)MAX_INIT_TAX / Base);
                    else
                        strBuf3 = string.Format(Properties.Resources.ERROR_RIGHT_OF_DECIMAL, DecimalDigits);

                    TaxGridErr = true;
                    TaxGridErrMsg = strBuf3;
                    // When the focus has already moved to the TabControl, the event is not
                    // cancelled. Focus is put back on the grid instead, and the error flag keeps
                    // CellEndEdit from reformatting the bad value.
                    if (this.ActiveControl.GetType() == typeof(TabControl))
                        ((Control)sender).Focus();
                    else
                        e.Cancel = true;
                    MessageBox.Show(strBuf3, "Tax-ng", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                TaxGrid1[0, e.RowIndex].Value = Env.UintToPrice(nBuf);
            }
            else if (e.ColumnIndex == 1)
            {
                TaxAmountGridErr = false;
                // Clearing the row-0 amount shows zero in the third column of the selected TaxList
                // item. Clearing any other amount blanks that row's column-0 value.
                if (e.FormattedValue.ToString() == "")
                {
                    if (e.RowIndex == 0)
                    {
                        TaxList.Items[_nCurrentTaxListIndex].SubItems[2].Text = Env.UintToPrice(0);
                        return;
                    }
                    TaxGrid1[0, e.RowIndex].Value = "";
                    return;
                }
                strBuf = e.FormattedValue.ToString();
                int nBufLength;
                int DecimalDigits = Env.GetCurrencyDecimalDigits();
                decimal Base = (decimal)Math.Pow(10, DecimalDigits);

                decimal nm = Env.StringToTax(strBuf);

                nBuf = (uint)nm;
                nBufLength = strBuf.IndexOf(DecimalPoint);
                if (nBufLength != -1)
                {
                    string strBuf2 = strBuf.Substring(nBufLength + 1);
                    if (strBuf2.IndexOf(DecimalPoint) != -1)
                        nBufLength = DecimalDigits + 1;
                    else
                    {
                        nBufLength = nBufLength + 1;
                        nBufLength = strBuf.Length - nBufLength;
                    }
                }
                // Amounts use a fixed limit of 99999 instead of MAX_INIT_TAX; the limit is also
                // shown scaled by 10^DecimalDigits.
                if (nBuf > 99999 || nBufLength > DecimalDigits)
                {
                    string strBuf3 = "";
                    if (nBuf > 99999)
                        strBuf3 = string.Format(Properties.Resources.ERROR_MAX_VALUE, 99999M / Base);
                    else
                        strBuf3 = string.Format(Properties.Resources.ERROR_RIGHT_OF_DECIMAL, DecimalDigits);

                    TaxAmountGridErr = true;
                    TaxAmountGridErrMsg = strBuf3;
                    if (this.ActiveControl.GetType() == typeof(TabControl))
                        ((Control)sender).Focus();
                    else
                        e.Cancel = true;
                    MessageBox.Show(strBuf3, "Amount-ng", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                // For rows after the first, column 0 is derived from the row above: it becomes
                // that row's value plus 1. If row 0's column 0 is empty and row 1 gets a non-zero
                // amount, row 0 is first seeded with 1, so row 1 becomes 2. A zero amount blanks
                // column 0 of the current row afterwards.
                if (e.RowIndex != 0)
                {
                    int nData = 0;

                    if (TaxGrid1.Rows[e.RowIndex - 1].Cells[0].Value == null || TaxGrid1.Rows[e.RowIndex - 1].Cells[0].Value.ToString() == "")
                    {
                        if (e.RowIndex == 1 && nm != 0)
                            TaxGrid1.Rows[e.RowIndex - 1].Cells[0].Value = Env.UintToPrice(1);
                    }

                    strBuf = Convert.ToString(TaxGrid1.Rows[e.RowIndex - 1].Cells[0].Value);
                    if (strBuf != "")
                    {
                        decimal nmData = Env.StringToTax(strBuf);
                        nData = ((int)nmData) + 1;
                        TaxGrid1.Rows[e.RowIndex].Cells[0].Value = Env.UintToPrice((uint)nData);
                    }
                    if (nm == 0)
                    {
                        TaxGrid1.Rows[e.RowIndex].Cells[0].Value = "";
                        return;
                    }
                }
                else
                {
                    // The row-0 amount is rounded by Convert.ToInt32 and copied into the third
                    // column of the selected TaxList item.
                    nBuf = (uint)(Convert.ToInt32(nm));
                    TaxList.Items[_nCurrentTaxListIndex].SubItems[2].Text = Env.UintToPrice(nBuf);
                }
            }
        }

        /// <summary>
        /// Runs only while the delete option is checked, and does nothing when the working type is
        /// already none. If the user confirms, the grid, the rate (shown as 0.0000), the cycle and
        /// the TaxList columns are reset. If the user declines, the radio button that matches the
        /// current WkTaxType is checked again.
        /// </summary>
        private void TaxDeleteBtn_Click(object sender, EventArgs e)
        {
            if (TaxDeleteBtn.Checked)
            {
                if (WkTaxType.Value == TaxType.TAX_TYPE_NONE)
                {
                    return;
                }
                if (DialogResult.Yes == MessageBox.Show(Properties.Resources.MSG_TAXTABLE_DELETE, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    setInitialTaxGrid();

                    TaxRateEdit.Text = (Convert.ToDecimal(0) / 10000).ToString("N4");
                    TaxCycleEdit.Text = Env.UintToPrice(0);
                    WkTaxType.Value = TaxType.TAX_TYPE_NONE;

                    TaxList.Items[_nCurrentTaxListIndex].SubItems[1].Text = TaxRateEdit.Text;
                    TaxList.Items[_nCurrentTaxListIndex].SubItems[2].Text = Env.UintToPrice(0);
                }
                else
                {
                    switch (WkTaxType.Value)
                    {
                        case TaxType.TAX_TYPE_TABLE:
                            TaxTableBtn.Checked = true;
                            break;
                        case TaxType.TAX_TYPE_FIXED:
                            TaxTaxPerBtn.Checked = true;
                            break;
                        // The normal type has no radio button of its own and is shown with the
                        // table button.
                        case TaxType.TAX_TYPE_NORMAL:
                            TaxTableBtn.Checked = true;
                            break;
                        case TaxType.TAX_TYPE_NONE:
                            TaxDeleteBtn.Checked = true;
                            break;
                    }
                }
            }
        }

        private void TaxTaxPerBtn_Click(object sender, EventArgs e)
        {
            WkTaxType.Value = TaxType.TAX_TYPE_FIXED;
        }

        private void TaxTableBtn_Click(object sender, EventArgs e)
        {
            WkTaxType.Value = TaxType.TAX_TYPE_TABLE;
        }

        /// <summary>
        /// Finds the repeating cycle in a tax table and trims the rows after it. The rate's
        /// fraction must be a multiple of 1/16. nMax is the rate times that fraction's denominator
        /// and nPlus is 100 times the denominator. For example, rate 8.25 gives nWidth 8 and
        /// fraction 2500, so nMax = 8 × 4 + 1 = 33 and nPlus = 400. The amounts must not decrease,
        /// and row nMax + k must equal row k + nPlus for nMax + 1 rows in a row.
        /// </summary>
        private void TaxAdjustBtn_Click(object sender, EventArgs e)
        {
            decimal nData;
            int nRate = 0;
            int nWidth = 0;
            int nPlus = 0;
            int nMax = 0;

            int nTcount;
            int nCcount = 0;

            int nGcount;
            int nRcount = 0;

            decimal nEdittxtData;
            decimal nEdittxtData2;

            string strBuf;

            nData = Convert.ToDecimal(TaxRateEdit.Text);

            if ((TaxTableBtn.Checked) == false)
            {
                MessageBox.Show(Properties.Resources.ERR_TAX_TYPE, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (nData == 0)
            {
                MessageBox.Show(Properties.Resources.ERR_TAX_RATE, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Scaling by 10000 and truncating keeps four decimal places: 8.25 becomes 82500, which
            // splits into nWidth 8 and fraction 2500.
            nData = nData * 10000;
            nRate = (int)nData;
            nWidth = nRate / 10000;
            nRate = nRate % 10000;

            switch (nRate)
            {
                case 625: nMax = nWidth * 16 + 1; nPlus = 1600; break;
                case 1250: nMax = nWidth * 8 + 1; nPlus = 800; break;
                case 1875: nMax = nWidth * 16 + 3; nPlus = 1600; break;
                case 2500: nMax = nWidth * 4 + 1; nPlus = 400; break;
                case 3125: nMax = nWidth * 16 + 5; nPlus = 1600; break;
                case 3750: nMax = nWidth * 8 + 3; nPlus = 800; break;
                case 4375: nMax = nWidth * 16 + 7; nPlus = 1600; break;
                case 5000: nMax = nWidth * 2 + 1; nPlus = 200; break;
                case 5625: nMax = nWidth * 16 + 9; nPlus = 1600; break;
                case 6250: nMax = nWidth * 8 + 5; nPlus = 800; break;
                case 6875: nMax = nWidth * 16 + 11; nPlus = 1600; break;
                case 7500: nMax = nWidth * 4 + 3; nPlus = 400; break;
                case 8125: nMax = nWidth * 16 + 13; nPlus = 1600; break;
                case 8750: nMax = nWidth * 8 + 7; nPlus = 800; break;
                case 9375: nMax = nWidth * 16 + 15; nPlus = 1600; break;
                // A whole-number rate uses the rate itself as nMax, and DEPT_CODE_MAX_PLUS_1 as
                // the cycle amount.
                case 0: nMax = nWidth; nPlus = DEPT_CODE_MAX_PLUS_1; break;
                default:
                    MessageBox.Show(Properties.Resources.ERR_TAX_RATE, "Rate-ng", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
            }

            // nTcount is the number of leading rows that have an amount; the first empty amount
            // ends the table.
            nTcount = 0;
            for (nGcount = 0; nGcount < TaxGrid1.RowCount; nGcount++)
            {
                if (TaxGrid1[1, nGcount].Value.ToString() == "") break;
                nTcount = nTcount + 1;
            }

            nEdittxtData = 0;
            nEdittxtData2 = 0;

            for (nGcount = 0; nGcount < nTcount; nGcount++)
            {
                if (TaxGrid1[1, nGcount].Value.ToString() == "")
                    break;

                strBuf = TaxGrid1[1, nGcount].Value.ToString();
                nEdittxtData = Env.StringToTax(strBuf);

                if (nEdittxtData < nEdittxtData2)
                {
                    TaxGrid1[1, nGcount].Selected = true;
                    MessageBox.Show(Properties.Resources.ERR_TAX_AMOUNT, "Rate-ng", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }

                nEdittxtData2 = nEdittxtData;
                nCcount = nCcount + 1;
            }

            if (nCcount <= 0)
            {
                MessageBox.Show(Properties.Resources.ERR_TAX_CYCLE, "Cycle-ng", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The last amount minus nPlus is the value that the row one cycle earlier should hold.
            strBuf = TaxGrid1[1, nTcount - 1].Value.ToString();
            nEdittxtData = Env.StringToTax(strBuf);
            nEdittxtData2 = Env.StringToTax(TaxCycleEdit.Text);

            if (nEdittxtData < nPlus)
            {
                MessageBox.Show(Properties.Resources.ERR_TAX_CYCLE, "CYCLE-ng", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            nEdittxtData = nEdittxtData - nPlus;
            // There must be more than nMax filled rows; otherwise a full cycle cannot fit.
            if ((nTcount - 1) < nMax)
            {
                MessageBox.Show(Properties.Resources.ERR_TAX_CYCLE, "CYCLE-ng", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // With nMax 33 and 40 filled rows, nRcount is 39 - 33 = 6. If row 6 equals row 39
            // minus 400, the table already ends one cycle after row 6, so only the cycle field is
            // set.
            nRcount = (nTcount - 1) - nMax;

            strBuf = TaxGrid1[1, nRcount].Value.ToString();
            if (Env.StringToTax(strBuf) == nEdittxtData && (nRcount + 1) <= nMax)
            {
                TaxCycleEdit.Text = Env.UintToPrice((uint)nPlus);
                MessageBox.Show(Properties.Resources.MSG_TAX_ADJUSTED, "Already-adj", MessageBoxButtons.OK);
                return;
            }

            // From here, nWidth is the start row under test, nGcount is the row one cycle later
            // (nMax + nWidth), and nRcount counts consecutive matching pairs.
            nGcount = nMax;

            nWidth = 0;
            nRcount = 0;

            while (nGcount < nTcount)
            {
                strBuf = TaxGrid1[1, nWidth].Value.ToString();
                nEdittxtData = Env.StringToTax(strBuf);
                nEdittxtData = nEdittxtData + nPlus;
                nGcount = nMax + nWidth;
                strBuf = TaxGrid1[1, nGcount].Value.ToString();
                nEdittxtData2 = Env.StringToTax(strBuf);

                if (nEdittxtData == nEdittxtData2)
                {
                    nWidth = nWidth + 1;
                    nGcount = nGcount + 1;
                    nRcount = nRcount + 1;

                    // After nMax + 1 consecutive matches, every row from nWidth onward repeats the
                    // cycle. The inner loop blanks them and reports that the table is completed
                    // once it reaches the last filled row. The adjusted message after the loop
                    // appears only when there are no rows left to clear.
                    if (nRcount == (nMax + 1))
                    {
                        while (nWidth < nTcount)
                        {
                            TaxGrid1[0, nWidth].Value = "";
                            TaxGrid1[1, nWidth].Value = "";
                            nWidth = nWidth + 1;
                            TaxCycleEdit.Text = Env.UintToPrice((uint)nPlus);

                            if (nWidth >= nTcount)
                            {
                                TaxGrid1[0, 0].Selected = true;
                                MessageBox.Show(Properties.Resources.MSG_TAX_ALREADY_COMPLETED, "Already-adj", MessageBoxButtons.OK);
                                return;
                            }
                        }

                        TaxCycleEdit.Text = Env.UintToPrice((uint)nPlus);
                        TaxGrid1[0, 0].Selected = true;
                        MessageBox.Show(Properties.Resources.MSG_TAX_ADJUSTED, "Already-adj", MessageBoxButtons.OK);
                        return;
                    }
                }
                else
                {
                    // A mismatch moves both rows forward and restarts the count of consecutive
                    // matches.
                    nWidth = nWidth + 1;
                    nGcount = nGcount + 1;
                    nRcount = 0;
                }

                // Stops before the next pass would index past the grid's last row.
                if (nGcount > (TaxGrid1.Rows.Count - 1))
                {
                    MessageBox.Show(Properties.Resources.ERR_TAX_CYCLE, "Cycle-ng", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
            }

            // Reaching here means the scan ran past the filled rows without finding nMax + 1
            // matches.
            TaxGrid1[0, 0].Selected = true;
            MessageBox.Show(Properties.Resources.ERR_TAX_CYCLE, "CYCLE-ng", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }

        /// <summary>
        /// Parses with NumberStyles.Any and the current culture, so signs, currency symbols,
        /// thousands separators and exponents are all accepted.
        /// </summary>
        public static bool IsNumeric(string stTarget)
        {
            double dTest;

            if (double.TryParse(stTarget, NumberStyles.Any, null, out dTest))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool IsNumeric(object oTarget)
        {
            return IsNumeric(oTarget.ToString());
        }

        /// <summary>
        /// Reformats the edited value after validation has passed; an error flag left by
        /// CellValidating skips the whole method. A value that rounds to zero is shown as an empty
        /// cell.
        /// </summary>
        private void TaxGrid1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string strBuf = "";
            uint nBuf = 0;

            if (TaxGridErr == true || TaxAmountGridErr == true) return;

            if (e.RowIndex == 0 && e.ColumnIndex == 0)
            {
                if (TaxGrid1[e.ColumnIndex, e.RowIndex].Value == null)
                    return;

                if (TaxGrid1[e.ColumnIndex, e.RowIndex].Value.ToString() == "")
                    return;

                strBuf = TaxGrid1[e.ColumnIndex, e.RowIndex].Value.ToString();
                decimal nmBuf = Env.StringToTax(strBuf);

                nBuf = (uint)(Convert.ToInt32(nmBuf));
                if (nBuf != 0)
                {
                    TaxGrid1[e.ColumnIndex, e.RowIndex].Value = Env.UintToPrice(nBuf);
                }
                else
                {
                    TaxGrid1[e.ColumnIndex, e.RowIndex].Value = "";
                }
                return;
            }

            // Every cell other than row 0 of column 0 reformats the amount in column 1 of its row,
            // even when the edit was in column 0.
            if (TaxGrid1[1, e.RowIndex].Value == null)
                return;

            if (TaxGrid1[1, e.RowIndex].Value.ToString() == "")
                return;

            strBuf = TaxGrid1[1, e.RowIndex].Value.ToString();

            decimal nm = Env.StringToTax(strBuf);

            nBuf = (uint)(Convert.ToInt32(nm));
            if (nBuf == 0)
            {
                TaxGrid1[1, e.RowIndex].Value = "";
            }
            else
            {
                TaxGrid1[1, e.RowIndex].Value = Env.UintToPrice(nBuf);
            }

            TaxGrid1.Refresh();
        }

        /// <summary>
        /// Loads the logo text file when it exists and can be read. Otherwise it builds a new
        /// record set, giving each record its 1-based number and empty text. A load failure shows a
        /// message and falls back to the new set. A failure to create the set is rethrown with a
        /// "LOGO TEXT" prefix.
        /// </summary>
        private void prepareLogoTextData()
        {
            m_file_LOGOTEXT = null;

            if (File.Exists(_ecrSettingData.DataFolder + L_LogoText_FileName))
            {
                EcrError err;
                m_file_LOGOTEXT = EcrDataCtrl.EcrDataCtrl.loadXmlFile(_ecrSettingData.DataFolder + L_LogoText_FileName, out err);
                if (m_file_LOGOTEXT == null || err.isError())
                {
                    m_file_LOGOTEXT = null;
                    MessageBox.Show(string.Format(Properties.Resources.ERR_XML_LOAD, Environment.NewLine, _ecrSettingData.DataFolder + L_LogoText_FileName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }

            if (m_file_LOGOTEXT == null)
            {
                try
                {
                    byte[] index = new byte[] { 0x1 };
                    m_file_LOGOTEXT = EcrDataCtrl.EcrDataCtrl.createEcrFile(0xA1, 1, 6, index);
                    if (m_file_LOGOTEXT == null)
                    {
                        throw new ApplicationException("LOGO TEXT: m_file_LOGOTEXT = null, createEcrFile()");
                    }

                    byte i = 1;
                    foreach (IRECORD l_row in m_file_LOGOTEXT.Block[0].Record)
                    {
                        R_LogoText r_LogoText = (R_LogoText)l_row;
                        setInitialLogoTextData(i, r_LogoText);
                        i++;
                    }
                }
                catch (Exception ex)
                {
                    throw new ApplicationException("LOGO TEXT :" + ex.Message);
                }
            }
        }

        private void setInitialLogoTextData(byte index, R_LogoText logoTextData)
        {
            logoTextData.logo_number.Value = new byte[] { index };
            logoTextData.text.text.Value = "";
        }

        /// <summary>
        /// Each record gives one box line: only the first line of its text is used. Lines are
        /// joined with newlines, with none after the last, so the box holds exactly one line per
        /// record.
        /// </summary>
        private void setLogoTextTabData()
        {
            LogoTextBox.Text = "";
            for (int i = 0; i < m_file_LOGOTEXT.Block[0].Record.Length; i++)
            {
                StringReader strReader = new StringReader(((R_LogoText)m_file_LOGOTEXT.Block[0].Record[i]).text.text.Value);
                string strLine = strReader.ReadLine();
                LogoTextBox.Text += strLine;
                if (i != m_file_LOGOTEXT.Block[0].Record.Length - 1)
                {
                    LogoTextBox.Text += Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// Does nothing when no logo data is loaded; a save error becomes an ApplicationException
        /// that carries the developer error string.
        /// </summary>
        private void saveLogoTextData()
        {
            if (m_file_LOGOTEXT != null)
            {
                var err = EcrDataCtrl.EcrDataCtrl.saveXmlFile(m_file_LOGOTEXT, _ecrSettingData.DataFolder + L_LogoText_FileName);
                if (EcrError.ErrorSource.NO_ERROR != err.errSource)
                {
                    throw new ApplicationException(err.errStringForDeveloper);
                }
            }
        }

        /// <summary>
        /// Copies box line i into record i. Box lines beyond the record count are ignored, and
        /// records without a matching line are set to an empty string rather than left unchanged.
        /// </summary>
        private void LogoTextUpdateCurrentData()
        {
            if (m_file_LOGOTEXT == null)
            {
                return;
            }

            StringReader strReader = new StringReader(LogoTextBox.Text);
            foreach (IRECORD l_Row in m_file_LOGOTEXT.Block[0].Record)
            {
                R_LogoText logoText = (R_LogoText)l_Row;

                string strLine = strReader.ReadLine();
                if (strLine == null)
                {
                    strLine = "";
                }

                logoText.text.text.Value = strLine;
            }
        }

        #region [’ÊMŠÖŒW]
        /// <summary>
        /// Flushes the box into m_file_LOGOTEXT first. It then copies each record's number and text
        /// into a newly created file with the same parameters, so the data sent comes from a fresh
        /// structure. Any exception during the copy or transfer is shown as the generic application
        /// error with code 99.
        /// </summary>
        private void LogoTextSendBtn_Click(object sender, EventArgs e)
        {
            LogoTextUpdateCurrentData();

            try
            {
                FILE l_tempFile = null;

                byte[] index = new byte[] { 0x1 };
                l_tempFile = EcrDataCtrl.EcrDataCtrl.createEcrFile(0xA1, 1, 6, index);

                for (int i = 0; i < l_tempFile.Block[0].Record.Length; i++)
                {
                    ((R_LogoText)l_tempFile.Block[0].Record[i]).logo_number.Value = ((R_LogoText)m_file_LOGOTEXT.Block[0].Record[i]).logo_number.Value;
                    ((R_LogoText)l_tempFile.Block[0].Record[i]).text.text.Value = ((R_LogoText)m_file_LOGOTEXT.Block[0].Record[i]).text.text.Value;
                }

                EcrError ecrErrDlr;
                m_ecrDataCtrl.ecrFileDownload(l_tempFile, Env.GetTempFolder(), out ecrErrDlr);

                if (!ecrErrDlr.isSuccess())
                {
                    EcrCommunicationErrorProc(ecrErrDlr);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 99), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
        }

        /// <summary>
        /// Stores the received file as the current logo data and writes it to disk before
        /// refreshing the box. If the save fails, the received data stays in memory but the box is
        /// not refreshed.
        /// </summary>
        private void LogoTextReceiveBtn_Click(object sender, EventArgs e)
        {
            FILE file;
            try
            {
                EcrError err;
                byte[] index = new byte[] { 0x1 };
                file = m_ecrDataCtrl.ecrFileUpload(0xA1, index, Env.GetTempFolder(), out err);
                if (!err.isSuccess())
                {
                    EcrCommunicationErrorProc(err);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 99), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (file == null)
            {
                MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 99), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            m_file_LOGOTEXT = file;

            try
            {
                saveLogoTextData();
            }
            catch (Exception)
            {
                MessageBox.Show(Properties.Resources.ERR_SAVE_FILE, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            setLogoTextTabData();
        }

        #endregion

        /// <summary>
        /// Enforces the box's line and column limits on every change. The text is rebuilt and the
        /// caret restored only when something was cut, and a beep is played for each cut. Because
        /// the rebuilt text is within the limits, the TextChanged event that the assignment raises
        /// changes nothing more.
        /// </summary>
        private void LogoTextBox_TextChanged(object sender, EventArgs e)
        {
            string strBuf = "";
            string strLogoText = "";
            int nCurPos = LogoTextBox.SelectionStart;
            bool isChanged = false;

            // Line breaks are normalised to "\n" for counting; a trailing newline counts as one
            // more, empty, line.
            string src = LogoTextBox.Text.Replace(Environment.NewLine, "\n");
            char[] separator = new char[] { '\n' };

            int nLineCount = src.Split(separator).Length;
            // With MaxLine 3 and four lines typed, only the first three lines are kept.
            if (nLineCount > LogoTextBox.MaxLine)
            {
                nLineCount = LogoTextBox.MaxLine;
                SystemSounds.Beep.Play();
                isChanged = true;
            }

            StringReader strReader = new StringReader(LogoTextBox.Text);

            for (int i = 0; i < nLineCount; i++)
            {
                try
                {
                    strBuf = strReader.ReadLine();
                    if (strBuf == null)
                    {
                        break;
                    }

                    StringInfo si = new StringInfo(strBuf);

                    // Length is measured in text elements, but the cut is made at MaxColumn UTF-16
                    // characters.
                    if (si.LengthInTextElements > LogoTextBox.MaxColumn)
                    {
                        strBuf = strBuf.Substring(0, LogoTextBox.MaxColumn);
                        SystemSounds.Beep.Play();
                        isChanged = true;
                    }

                    strLogoText += strBuf;
                    if (i != nLineCount - 1)
                    {
                        strLogoText += Environment.NewLine;
                    }

                }
                catch (Exception)
                {
                }

            }

            if (isChanged)
            {
                LogoTextBox.Text = strLogoText;
                LogoTextBox.SelectionStart = nCurPos;
            }

            strReader.Dispose();
        }
        #region [CLERK]
        /// <summary>
        /// Unlike logo text, no default clerk set is created. m_file_CLERK stays null when the file
        /// is missing, cannot be loaded, or has no records, and only a load failure shows a
        /// message.
        /// </summary>
        private void prepareClerkData()
        {
            m_file_CLERK = null;

            if (File.Exists(_ecrSettingData.DataFolder + L_Clerk_FileName))
            {
                EcrError err;
                m_file_CLERK = EcrDataCtrl.EcrDataCtrl.loadXmlFile2(81, _ecrSettingData.DataFolder + L_Clerk_FileName, out err);
                if (m_file_CLERK == null || err.isError())
                {
                    m_file_CLERK = null;
                    MessageBox.Show(string.Format(Properties.Resources.ERR_XML_LOAD, Environment.NewLine, _ecrSettingData.DataFolder + L_Clerk_FileName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else if (m_file_CLERK.Block[0].Record.GetLength(0) == 0)
                {
                    m_file_CLERK = null;
                }
            }
        }

        /// <summary>
        /// The default name is "CLERK" plus the code in two digits, so code 7 gives "CLERK07". The
        /// secret code is set to 0 and the auto key to off.
        /// </summary>
        private void setInitialClerkData(byte clerk_code, R_ClerkPreset_2 clerkData)
        {
            clerkData.clerk_code.Value = clerk_code;
            clerkData.clerk_text.name.Value = "CLERK" + clerk_code.ToString("D2");
            clerkData.preset.secret_code.Value = 0;
            clerkData.preset.program.auto_key.Value = State.OFF;
        }

        private void saveClerkData()
        {
            if (m_file_CLERK != null)
            {
                var err = EcrDataCtrl.EcrDataCtrl.saveXmlFile2(m_file_CLERK, _ecrSettingData.DataFolder + L_Clerk_FileName);
                if (EcrError.ErrorSource.NO_ERROR != err.errSource)
                {
                    throw new ApplicationException(err.errStringForDeveloper);
                }
            }
        }

        /// <summary>
        /// All exceptions from the delete are ignored; File.Delete does not fail when the file is
        /// absent.
        /// </summary>
        private void deleteClerkXmlFile()
        {
            string fileName = _ecrSettingData.DataFolder + L_Clerk_FileName;
            try
            {
                File.Delete(fileName);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the stored clerk file when there are no clerk records to keep.
        /// </summary>
        private void deleteClerkXmlFileIfNoClerk()
        {
            if (m_file_CLERK == null || m_file_CLERK.Block[0].Record.GetLength(0) == 0)
            {
                deleteClerkXmlFile();
            }
        }

        /// <summary>
        /// Adds one list item per clerk, showing the two-digit code and the name. With no clerks,
        /// navigation, set and send are disabled. With clerks, only set and send are enabled; the
        /// previous and next buttons are not changed here.
        /// </summary>
        private void setInitialClerkList()
        {
            if (m_file_CLERK == null || m_file_CLERK.Block[0].Record.GetLength(0) == 0)
            {
                ClerkCodePrevBtn.Enabled = false;
                ClerkCodeNextBtn.Enabled = false;
                ClerkCodeSetBtn.Enabled = false;
                ClerkSendBtn.Enabled = false;
            }
            else
            {
                ListViewItem item = null;
                foreach (IRECORD l_Row in m_file_CLERK.Block[0].Record)
                {
                    R_ClerkPreset_2 rClerk = (R_ClerkPreset_2)l_Row;
                    item = new ListViewItem(rClerk.clerk_code.Value.ToString("D2"));
                    item.SubItems.Add(rClerk.clerk_text.name.Value.ToString());
                    ClerkList.Items.Add(item);
                }
                ClerkCodeSetBtn.Enabled = true;
                ClerkSendBtn.Enabled = true;
            }
        }

        private void setClerkTabData()
        {
            ClerkTab.Text = "CLERK";
            // The list is cleared before it is filled, so calling this again does not add
            // duplicate items.
            ClerkList.Items.Clear();

            setInitialClerkList();

            // With clerks present, the first item is selected. Otherwise the text and program
            // groups are disabled; they are not enabled again on the other branch.
            if (m_file_CLERK != null && m_file_CLERK.Block[0].Record.GetLength(0) != 0)
            {
                ClerkCodeSetBtn.Text = "";
                ClerkList.Items[0].Selected = true;
            }
            else
            {
                ClerkTextGBox.Enabled = false;
                ClerkProgramGBox.Enabled = false;
            }

        }
        #endregion
    }
}
