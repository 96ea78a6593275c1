using System;
using System.Windows.Forms;
using EcrDataCtrl;
using EcrDataCtrl.Format;
using FileDataEnum = EcrDataCtrl.Format.FileDataEnum;
using EcrDataCtrl.Format.FileData;

namespace PC_Link
{
    public partial class MainForm : Form
    {
        // Prepare the global variable(m_file_PLUEAN).
        private void preparePluEanData()
        {
            // Cleared first so that a failed or missing load leaves no old PLU data.
            m_file_PLUEAN = null;		// initialization
            // Check if the PLUEAN file exists or not.
            if (System.IO.File.Exists(_ecrSettingData.DataFolder + L_PluEan_FileName))
            {
                // Load the PLUEAN file. and store it in the global variable(m_file_PLUEAN).
                EcrError error;
                // Section id 17 is the id used for the PLU/EAN file, where departments use 1.
                m_file_PLUEAN = EcrDataCtrl.EcrDataCtrl.loadXmlFile2((byte)17, _ecrSettingData.DataFolder + L_PluEan_FileName, out error);

                //If error, cancel loading. In this case file format is invalid.
                if (m_file_PLUEAN == null || error.isError())
                {
                    m_file_PLUEAN = null;

                    System.Windows.Forms.MessageBox.Show(
                  System.String.Format(PC_Link.Properties.Resources.ERR_XML_LOAD, System.Environment.NewLine, _ecrSettingData.DataFolder + L_PluEan_FileName),
                 System.Windows.Forms.Application.ProductName,
                 MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // Check whether the No of the record of group section is 0 or not.
                if (m_file_PLUEAN.Block[0].Record.GetLength(0) == 0)
                {
                    m_file_PLUEAN = null;
                }
            }
        }

        // Check PLU No. setted
        private bool checkPluCode(UInt64 plu_code)
        {
            // PLU codes from 0 to 99999 are accepted, and anything larger is refused.
            if (plu_code <= 99999)
            {   //0..99999
                return true;
            }

            return false;
        }

        // Make the newly created plu record for plu code with "file_PLUEAN" file.
        private void setInitialPluEanData(ulong plu_code, R_PluEan_2 plueanData)
        {
            plueanData.plu_code.Value = plu_code;
            // The name is "PLU" plus the last five digits of the zero-padded code: 123 becomes
            // "0000000000000123", which gives "PLU00123". Codes up to 99999 always fit in those
            // five digits.
            plueanData.text.name.Value = "PLU" + plu_code.ToString("D16").Substring(11);
            plueanData.price.price.Value = 0;
            // New PLUs start in department 1 with a preset price of 0.
            plueanData.preset.dept_no.Value = (byte)1;
            plueanData.preset.program.amount_entry_type.Value =FileDataEnum.AmountEntryType.PRESET;
        }

        // Save the global variable(m_file_PLUEAN) onto the file.
        private void savePluEanData()
        {
            if (m_file_PLUEAN != null)
            {
                EcrError error = EcrDataCtrl.EcrDataCtrl.saveXmlFile2(m_file_PLUEAN, _ecrSettingData.DataFolder + L_PluEan_FileName);
                if (EcrError.ErrorSource.NO_ERROR != error.errSource)
                {
                    throw new System.ApplicationException(error.errStringForDeveloper);
                }
            }
        }

        // Delete the PLU xml file.
        private void deletePluXmlFile()
        {
            string filePath = _ecrSettingData.DataFolder + L_PluEan_FileName;

            // Any failure to delete, including a missing file, is swallowed on purpose.
            try
            {
                System.IO.File.Delete(filePath);
            }
            catch
            {
            }
        }
    }
}
