/*
 * Shows the records of one department file or one PLU/EAN file as checkable rows, and sends the
 * checked ones to the register through EcrDataCtrl.ecrFileDownload. The caller calls SetDeptData
 * or SetPluData before showing the form; each stores its file and nulls the other, so the SEND
 * handler acts on one kind. Rows are added in record order, and the SEND handler relies on row i
 * matching record i of Block[0] when it copies. ItemChecked keeps a running checked count that
 * enables or disables SEND. When every row is checked the loaded file is sent whole; otherwise a
 * new file holding only the checked records is built and sent.
 */
using System;
using System.Windows.Forms;


namespace PC_Link
{
    /// <summary>
    /// SEND項目選択フォーム
    /// </summary>
    public partial class SendSelectForm : System.Windows.Forms.Form
    {
        /// <summary>マイナス記号</summary>
        private const string L_MINUS = "-";
        /// <summary>ecr_comm</summary>
        private EcrDataCtrl.EcrDataCtrl _ecrDataCtrl;
        /// <summary>送信ファイル(部門)</summary>
        private EcrDataCtrl.Format.FILE _file_DEPT;
        /// <summary>送信ファイル(PLU確定)</summary>
        private EcrDataCtrl.Format.FILE _file_PLUEAN;
        /// <summary>選択された件数</summary>
        private int _selectedCount;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SendSelectForm(ref EcrDataCtrl.EcrDataCtrl ecrDataCtrl)
        {
            // 初期化
            InitializeComponent();
            // Kept for the download calls in SendSelectItemBtn_Click; only the reference is
            // stored.
            _ecrDataCtrl = ecrDataCtrl;
            // Starts at zero to match a freshly built list with no checked rows.
            _selectedCount = 0;
        }

        /// <summary>
        /// [Load]イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendSelectForm_Load(object sender, EventArgs e)
        {
            // SEND stays disabled until ItemChecked sees the first checked row.
            SendSelectItemBtn.Enabled = false;
        }

        /// <summary>
        /// DEPTデータ設定
        /// </summary>
        public void SetDeptData(ref EcrDataCtrl.Format.FILE file, ref SettingData settingData)
        {
            // DEPTデータ保存
            _file_DEPT = file;
            // Nulling the PLU file makes the SEND handler skip its PLU branch.
            _file_PLUEAN = null;

            // ListViewにアイテムを登録
            ListViewItem newItem;
            EcrDataCtrl.Format.FileData.R_Depatment_2 dept_record;

            // DEPTレコード
            foreach (EcrDataCtrl.Format.IRECORD record in file.Block[0].Record)
            {
                // Every record in block 0 must be an R_Depatment_2; any other type throws
                // InvalidCastException here.
                dept_record = (EcrDataCtrl.Format.FileData.R_Depatment_2)record;
                // The code column is zero-padded to two digits, so code 5 shows as "05".
                newItem = new ListViewItem(dept_record.dept_code.Value.ToString("D2"));
                newItem.SubItems.Add(dept_record.text.name.Value.ToString());
                // The price column text comes from Env.UintToPrice applied to the raw price value.
                newItem.SubItems.Add(Env.UintToPrice(dept_record.price.price.Value));

                // リストビューへ追加
                SendItemList.Items.Add(newItem);
            }
        }

        /// <summary>
        /// PLUEANデータ設定
        /// </summary>
        public void SetPluData(ref EcrDataCtrl.Format.FILE file, ref SettingData settingData)
        {
            // PLUEANデータ保存
            _file_DEPT = null;
            // Nulling the department file makes the SEND handler skip its department branch.
            _file_PLUEAN = file;

            // 領域拡張
            Width = 500;
            // The form and all three columns are resized for the longer PLU rows.
            SendItemList.Columns[0].Width = 140;
            SendItemList.Columns[1].Width = 140;
            SendItemList.Columns[2].Width = 80;

            // ListViewにアイテムを登録
            ListViewItem newItem;
            EcrDataCtrl.Format.FileData.R_PluEan_2 plu_record;

            // PLUEANレコード
            foreach (EcrDataCtrl.Format.IRECORD record in _file_PLUEAN.Block[0].Record)
            {
                plu_record = (EcrDataCtrl.Format.FileData.R_PluEan_2)record;
                // The code is padded to sixteen digits and only the characters from index 11 on
                // are shown, so 123 becomes "0000000000000123" and then "00123".
                newItem = new ListViewItem(plu_record.plu_code.Value.ToString("D16").Substring(11));
                newItem.SubItems.Add(plu_record.text.name.Value.ToString());
                newItem.SubItems.Add(Env.UintToPrice(plu_record.price.price.Value));

                // リストビューへ追加
                SendItemList.Items.Add(newItem);
            }
        }

        /// <summary>
        /// [Click]イベント
        /// </summary>
        private void SendItemAllSelectBtn_Click(object sender, EventArgs e)
        {
            // Each change to Checked raises ItemChecked, which keeps _selectedCount and the SEND
            // button in step.
            foreach (ListViewItem item in SendItemList.Items)
            {
                item.Checked = true;
            }
        }

        /// <summary>
        /// [Click]イベント
        /// </summary>
        private void SendItemAllClearBtn_Click(object sender, EventArgs e)
        {
            // Unchecking also passes through ItemChecked, so the count falls and SEND is disabled
            // once it reaches zero.
            foreach (ListViewItem item in SendItemList.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// [Click]イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendSelectItemBtn_Click(object sender, EventArgs e)
        {
            // 選択チェック
            int checkedCount = 0;
            // The count is taken from the rows themselves rather than from _selectedCount.
            foreach (ListViewItem item in SendItemList.Items)
            {
                if (item.Checked)
                {
                    checkedCount++;
                }
            }
            if (checkedCount == 0)
            {
                // With nothing checked the handler returns without a DialogResult, so the form
                // stays open.
                return;
            }

            // ecrにデータ送信
            EcrDataCtrl.EcrError error;
            // DEPT
            if (_file_DEPT != null)
            {
                try
                {
                    // When all rows are checked, the loaded file is sent as it is, with no
                    // copying.
                    if (checkedCount == SendItemList.Items.Count)
                    {
                        _ecrDataCtrl.ecrFileDownload(_file_DEPT, Env.GetTempFolder(), out error);
                    }
                    else
                    {
                        // These operation bytes and the first argument 1 are passed as they stand
                        // to createEcrFile2; the PLU branch passes the same bytes with 17.
                        byte[] opetaions = { 0x01, 0x03, 0x04 };
                        // The new file gets exactly checkedCount records in Block[0], which the
                        // loop below fills in.
                        EcrDataCtrl.Format.FILE sendFile = EcrDataCtrl.EcrDataCtrl.createEcrFile2(
                            1, (ushort)checkedCount, opetaions);
                        int i, idx;
                        EcrDataCtrl.Format.FileData.R_Depatment_2 orgRec;
                        // i walks list rows and source records together, while idx advances only
                        // on checked rows; with four rows and rows 1 and 3 checked, record 1 goes
                        // to slot 0 and record 3 to slot 1.
                        for (i = 0, idx = 0; i < SendItemList.Items.Count; i++)
                        {
                            // 選択されていなければスキップ
                            var item = SendItemList.Items[i];
                            if (!item.Checked)
                            {
                                continue;
                            }

                            // レコードをコピー
                            orgRec = (EcrDataCtrl.Format.FileData.R_Depatment_2)_file_DEPT.Block[0].Record[i];
                            ((EcrDataCtrl.Format.FileData.R_Depatment_2)sendFile.Block[0].Record[idx]).dept_code.Value =
                                ((EcrDataCtrl.Format.FileData.R_Depatment_2)orgRec).dept_code.Value;
                            ((EcrDataCtrl.Format.FileData.R_Depatment_2)sendFile.Block[0].Record[idx]).text.name.Value =
                                ((EcrDataCtrl.Format.FileData.R_Depatment_2)orgRec).text.name.Value;
                            ((EcrDataCtrl.Format.FileData.R_Depatment_2)sendFile.Block[0].Record[idx]).price.price.Value =
                                ((EcrDataCtrl.Format.FileData.R_Depatment_2)orgRec).price.price.Value;

                            // preset
                            ((EcrDataCtrl.Format.FileData.R_Depatment_2)sendFile.Block[0].Record[idx]).preset.program_tax.sign.Value =
                                ((EcrDataCtrl.Format.FileData.R_Depatment_2)orgRec).preset.program_tax.sign.Value;
                            ((EcrDataCtrl.Format.FileData.R_Depatment_2)sendFile.Block[0].Record[idx]).preset.program_tax.taxable1.Value =
                                ((EcrDataCtrl.Format.FileData.R_Depatment_2)orgRec).preset.program_tax.taxable1.Value;
                            ((EcrDataCtrl.Format.FileData.R_Depatment_2)sendFile.Block[0].Record[idx]).preset.program_tax.taxable2.Value =
                                ((EcrDataCtrl.Format.FileData.R_Depatment_2)orgRec).preset.program_tax.taxable2.Value;
                            ((EcrDataCtrl.Format.FileData.R_Depatment_2)sendFile.Block[0].Record[idx]).preset.program_tax.taxable3.Value =
                                ((EcrDataCtrl.Format.FileData.R_Depatment_2)orgRec).preset.program_tax.taxable3.Value;
                            ((EcrDataCtrl.Format.FileData.R_Depatment_2)sendFile.Block[0].Record[idx]).preset.program_tax.taxable4.Value =
                                ((EcrDataCtrl.Format.FileData.R_Depatment_2)orgRec).preset.program_tax.taxable4.Value;
                            ((EcrDataCtrl.Format.FileData.R_Depatment_2)sendFile.Block[0].Record[idx]).preset.program.amount_entry_type.Value =
                                ((EcrDataCtrl.Format.FileData.R_Depatment_2)orgRec).preset.program.amount_entry_type.Value;
                            ((EcrDataCtrl.Format.FileData.R_Depatment_2)sendFile.Block[0].Record[idx]).preset.program.item_type.Value =
                                ((EcrDataCtrl.Format.FileData.R_Depatment_2)orgRec).preset.program.item_type.Value;
                            ((EcrDataCtrl.Format.FileData.R_Depatment_2)sendFile.Block[0].Record[idx]).preset.halo.Value =
                                ((EcrDataCtrl.Format.FileData.R_Depatment_2)orgRec).preset.halo.Value;

                            // Only the code, name, price and the tax, program and halo preset
                            // fields are copied before moving to the next slot.
                            idx++;
                        }
                        string tempFolder = Env.GetTempFolder();
                        // The built file is sent through the same temp folder as a full send.
                        _ecrDataCtrl.ecrFileDownload(sendFile, tempFolder, out error);
                    }
                    // error is set by whichever of the two download calls above ran.
                    if (!error.isSuccess())
                    {
                        // 通信エラー発生
                        MainForm.EcrCommunicationErrorProc(error);
                        // After a communication error the form stays open with no DialogResult, so
                        // the user can send again or cancel.
                        return;
                    }
                }
                catch (System.Exception)
                {
                    // Any exception from building, copying or sending shows a generic application
                    // error and closes the form with Cancel.
                    MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 99),
                                    Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Cancel;
                    // 共通フォームクローズ
                    Close();
                    return;
                }
            }

            // PLUEAN
            if (_file_PLUEAN != null)
            {
                try
                {
                    // This is the same whole-file shortcut as the department branch, taken when
                    // every row is checked.
                    if (checkedCount == SendItemList.Items.Count)
                    {
                        _ecrDataCtrl.ecrFileDownload(_file_PLUEAN, Env.GetTempFolder(), out error);
                    }
                    else
                    {
                        byte[] opetaions = { 0x01, 0x03, 0x04 };
                        // createEcrFile2 gets 17 here where the department branch passes 1; the
                        // casts below rely on its records being R_PluEan_2.
                        EcrDataCtrl.Format.FILE sendFile = EcrDataCtrl.EcrDataCtrl.createEcrFile2(
                            17, (ushort)checkedCount, opetaions);
                        int i, idx;
                        EcrDataCtrl.Format.FileData.R_PluEan_2 orgRec;
                        // This uses the same row-to-slot mapping as the department loop: row i
                        // reads source record i, and checked rows fill slots 0, 1, 2 in order.
                        for (i = 0, idx = 0; i < SendItemList.Items.Count; i++)
                        {
                            // 選択されていなければスキップ
                            var item = SendItemList.Items[i];
                            if (!item.Checked)
                            {
                                continue;
                            }

                            // レコードをコピー
                            orgRec = (EcrDataCtrl.Format.FileData.R_PluEan_2)_file_PLUEAN.Block[0].Record[i];
                            ((EcrDataCtrl.Format.FileData.R_PluEan_2)sendFile.Block[0].Record[idx]).plu_code.Value =
                                ((EcrDataCtrl.Format.FileData.R_PluEan_2)orgRec).plu_code.Value;
                            ((EcrDataCtrl.Format.FileData.R_PluEan_2)sendFile.Block[0].Record[idx]).text.name.Value =
                                ((EcrDataCtrl.Format.FileData.R_PluEan_2)orgRec).text.name.Value;
                            ((EcrDataCtrl.Format.FileData.R_PluEan_2)sendFile.Block[0].Record[idx]).price.price.Value =
                                ((EcrDataCtrl.Format.FileData.R_PluEan_2)orgRec).price.price.Value;
                            ((EcrDataCtrl.Format.FileData.R_PluEan_2)sendFile.Block[0].Record[idx]).preset.dept_no.Value =
                                ((EcrDataCtrl.Format.FileData.R_PluEan_2)orgRec).preset.dept_no.Value;
                            ((EcrDataCtrl.Format.FileData.R_PluEan_2)sendFile.Block[0].Record[idx]).preset.program.amount_entry_type.Value =
                                ((EcrDataCtrl.Format.FileData.R_PluEan_2)orgRec).preset.program.amount_entry_type.Value;

                            // Only the code, name, price, department number and amount entry type
                            // are copied for PLU records.
                            idx++;
                        }
                        string tempFolder = Env.GetTempFolder();
                        _ecrDataCtrl.ecrFileDownload(sendFile, tempFolder, out error);
                    }
                    if (!error.isSuccess())
                    {
                        // 通信エラー発生
                        MainForm.EcrCommunicationErrorProc(error);
                        // As in the department branch, a failed download leaves the form open.
                        return;
                    }
                }
                catch (System.Exception)
                {
                    MessageBox.Show(string.Format(Properties.Resources.ERR_APPLICATION, 99),
                                    Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // An exception is handled as in the department branch: Cancel, then close.
                    DialogResult = DialogResult.Cancel;
                    // 共通フォームクローズ
                    Close();
                    return;
                }
             }
            // Reached when the active branch sent without an error or an exception; OK tells the
            // caller the download finished.
            DialogResult = DialogResult.OK;
            // 共通フォームクローズ
            Close();
        }

        /// <summary>
        /// [CheckedChanged]イベント
        /// </summary>
        private void SendItemList_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // 選択件数の累積
            if (e.Item.Checked)
            {
                // ItemChecked fires on each change of check state, whether from the mouse or from
                // the All Select and All Clear buttons.
                _selectedCount++;
            }
            else
            {
                // This guard keeps the count from going below zero.
                if (_selectedCount > 0)
                {
                    _selectedCount--;
                }
            }

            // 送信ボタンのEnable設定
            SendSelectItemBtn.Enabled = (_selectedCount == 0) ? false : true;
        }
    }
}
