/*
 * Drives the tax tab, which edits the tax entries held in m_table_TAX through a list (TaxList),
 * rate and cycle editors, type radio buttons and a two-column grid of tax amount and lower limit.
 * When a list item is selected, the entry's stored lower limit, start tax and step string
 * (pitch.NumberStr) are decoded into grid rows by setTaxDataGrid. When the item is deselected,
 * TaxUpdateCurrentData writes the edits back, and setTaxDataP re-encodes the grid rows into the
 * step string. TaxDataChk gates every move and save, and _nCurrentTaxListIndex, TaxAmountGridErr,
 * TaxGridErr and DspCnt carry state between the handlers. The send and receive buttons exchange
 * the whole table through m_ecrDataCtrl.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using CustomControl.Windows.Forms;
using EcrDataCtrl;
using EcrDataCtrl.Format;
using TableData = EcrDataCtrl.Format.TableData;
using TableDataEnum = EcrDataCtrl.Format.TableDataEnum;

namespace PC_Link
{
    public partial class MainForm : Form
    {
        #region 税TAB

        /// <summary>
        /// 
        /// </summary>
        /// <param name="taxData"></param>
        private void setTaxDataGrid(TableData.TV_Tax_tax taxData)
        {
            // Holds each step decoded from the step string before it is added to the running lower
            // limit.
            uint tax2 = 0;
            string strWork;
            // Working copies of the entry's lower limit and start tax. When the end marker is
            // reached, lower_tax is set to 0, and the check at the top of the next pass then
            // returns.
            V_C_P4 lower_tax = new V_C_P4();
            V_C_P2 initial_tax = new V_C_P2();

            // 最初のセルをカレントにする
            // アイテム変更前にカレントが他のグリッドにあると
            // アイテムから入力info.を表示しようとした場合、前のカレントがre-focusし
            // 前にフォーカスのあったアイテムに飛ぶ
            TaxGrid1.CurrentCell = TaxGrid1[0, 0];

            lower_tax.Value = 0;
            initial_tax.Value = 0;

            // imTaxP and imLowerTax are the tax amount and lower limit of the row being written.
            // iTaxP is the grid row and iTaxPt is the character offset into strWork.
            uint imTaxP = 0;
            uint imLowerTax = 0;
            int iTaxP = 0;
            int iTaxPt = 0;

            // A freshly loaded entry starts with no grid errors, so the flags that
            // ItemSelectionChanged and SelectedIndexChanged test are cleared here.
            TaxAmountGridErr = false;
            TaxGridErr = false;

            //グリッドを初期化
            for (int iTaxLp = 0; iTaxLp < PITCHSIZE1; iTaxLp++)
            {
                // Blanks every row first, so rows left from a longer entry shown earlier do not
                // remain under a shorter one.
                TaxGrid1.Rows[iTaxLp].Cells[0].Value = "";
                TaxGrid1.Rows[iTaxLp].Cells[1].Value = "";
            }

            // ビンの数はここで測る
            strWork = taxData.pitch.NumberStr;

            iTaxP = 0;
            iTaxPt = 0;
            // In table modes row 0 shows the stored start values and each later row decodes one
            // step. TT_EXC_TAX advances iTaxLp twice per pass, which halves the number of passes
            // to match its four-character steps.
            for (int iTaxLp = 0; iTaxLp < PITCHSIZE1; iTaxLp++, iTaxP++)
            {
                // Seeds the working values from the entry on the first pass only, and makes the
                // first tax-amount cell editable.
                if (iTaxLp == 0)
                {
                    lower_tax.Value = taxData.lower_tax.Value;
                    initial_tax.Value = taxData.initial_tax.Value;
                    imTaxP = taxData.initial_tax.Value;     //金額表示用に確保
                    imLowerTax = taxData.lower_tax.Value;   //金額表示用に確保
                    TaxGrid1.Rows[0].Cells[0].ReadOnly = false;
                }

                // A zero lower limit leaves the grid blank, as for a deleted entry. On later
                // passes a zero here means the end marker was hit.
                if (lower_tax.Value == 0)
                {
                    return;
                }

                TaxGrid1.Rows[iTaxLp].Cells[0].Value = "";
                TaxGrid1.Rows[iTaxLp].Cells[1].Value = "";

                switch (taxData.type.Value)
                {
                    // 税金ビンテーブル削除
                    case TableDataEnum.TaxType.TT_DEL:
                        // 金額テーブルを構築しない
                        break;

                    // 固定税
                    case TableDataEnum.TaxType.TT_FIXED:
                        // A fixed tax uses only row 0, column 1. The loop keeps running, but every
                        // pass rewrites the same cell.
                        TaxGrid1.Rows[0].Cells[1].Value = Env.UintToPrice(taxData.lower_tax.Value);
                        break;

                    // 税を含むの方
                    case TableDataEnum.TaxType.TT_INC_TAX:
                        // Two-character steps: each row adds the step to the lower limit and adds
                        // 1 to the tax amount.
                        if (iTaxLp != 0)
                        {
                            // ビンの最後に"FF"が入っている場合はビンにデータを持たないので終了する
                            if (strWork.Substring(iTaxPt, 2) == L_LABEL_UNDEFINED)
                            {
                                lower_tax.Value = 0;
                                initial_tax.Value = 0;
                                continue;   // forから抜ける
                            }
                            else
                            {
                                // 差額分をセット
                                tax2 = UInt32.Parse(strWork.Substring(iTaxPt, 2));
                                // Example: lower_tax 100, initial_tax 5 and a string starting
                                // "1012" give rows (5,100), (6,110) and (7,122).
                                lower_tax.Value += tax2;
                                initial_tax.Value += 1;		// プラス１したもので表示する
                                imLowerTax += tax2;
                                imTaxP++;
                            }
                            // Moves to the next two-character step. This is skipped after the end
                            // marker because continue jumps past it.
                            iTaxPt += 2;
                        }

                        TaxGrid1.Rows[iTaxP].Cells[0].Value = Env.UintToPrice(imTaxP);
                        TaxGrid1.Rows[iTaxP].Cells[1].Value = Env.UintToPrice(imLowerTax);
                        break;

                    // 税を含まの方
                    case TableDataEnum.TaxType.TT_EXC_TAX:
                        // Four-character steps, used when some step exceeded 99 when the entry was
                        // saved. The end-marker test reads only the first two characters of the
                        // slot.
                        if (iTaxLp != 0)
                        {
                            // ビンの最後に"FF"が入っている場合はビンにデータを持たないので終了する
                            if (strWork.Substring(iTaxPt, 2) == L_LABEL_UNDEFINED)
                            {
                                lower_tax.Value = 0;
                                initial_tax.Value = 0;
                                continue;	// forから抜ける,return じゃない
                            }
                            else
                            {
                                // 差額分をセット
                                tax2 = UInt32.Parse(strWork.Substring(iTaxPt, 4));
                                // Example: lower_tax 100, initial_tax 5 and a string starting
                                // "01500150" give rows (5,100), (6,250) and (7,400).
                                lower_tax.Value += tax2;
                                initial_tax.Value += 1;		// プラス１したもので表示する
                                imLowerTax += tax2;
                                imTaxP++;
                            }
                            iTaxPt += 4;
                        }

                        TaxGrid1.Rows[iTaxP].Cells[0].Value = Env.UintToPrice(imTaxP);
                        TaxGrid1.Rows[iTaxP].Cells[1].Value = Env.UintToPrice(imLowerTax);
                        // Extra advance of the loop counter, on top of the for-step, so each pass
                        // of a four-character table consumes two loop counts.
                        iTaxLp++;

                        break;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void setTaxTabData()
        {
            // ビンのリストを初期化
            TaxList.Items.Clear();

            // サンプリストをセットする
            setInitialTaxList();

            // 値が無いとバージョンアップしていない場合にデータが無くてエラーになるので
            if (m_table_TAX == null)
                return;

            // 通番1の値をセットする
            TaxList.Items[0].Selected = true;

            return;
        }

        /// <summary>
        /// ビンの選択が変化した場合の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxList_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // The event fires once for the item losing selection and once for the item gaining it,
            // and e.IsSelected tells the two apart.
            int index = e.ItemIndex;

            // With no tax table there is no entry to show, save or step through.
            if (m_table_TAX == null)
                return;

            // Moves focus to the item that raised the event, so that FocusedItem tracks it.
            if ((TaxList.FocusedItem != null) && (index != TaxList.FocusedItem.Index))
            {
                TaxList.Items[index].Focused = true;
            }

            // An out-of-range editor or a flagged grid blocks the change: the previous entry is
            // selected, focused and scrolled back into view, and nothing is saved or loaded.
            if ((TaxRateEdit.bOutOfRange == true) || (true == TaxCycleEdit.bOutOfRange) || (TaxAmountGridErr) || (TaxGridErr))
            {
                if ((TaxList.SelectedIndices.Count != 0) && (-1 != _nCurrentTaxListIndex))
                {
                    TaxList.Items[_nCurrentTaxListIndex].Selected = true;
                    TaxList.Items[_nCurrentTaxListIndex].Focused = true;
                    TaxList.Items[_nCurrentTaxListIndex].EnsureVisible();
                }
                return;
            }

            // Invalid table-mode data also blocks both the save on deselect and the load on
            // select.
            if (0 != TaxDataChk())
            {
                // A message appears only for the deselect event of the current entry when no item
                // has focus. DspCnt alternates between 0 and 1, so the message shows on every
                // other such event.
                if (TaxList.FocusedItem == null && _nCurrentTaxListIndex == index && !e.IsSelected)
                {
                    if (DspCnt == 0)
                    {
                        MessageBox.Show(PC_Link.Properties.Resources.ERR_TAX_TABELE, "Table Tax", MessageBoxButtons.OK, MessageBoxIcon.None);
                        DspCnt = 1;
                    }
                    else
                    {
                        DspCnt = 0;
                    }
                    // Restores the selection to the entry that failed the check, so the user stays
                    // on it.
                    if ((TaxList.SelectedIndices.Count != 0) && (-1 != _nCurrentTaxListIndex))
                    {
                        TaxList.Items[_nCurrentTaxListIndex].Selected = true;
                        TaxList.Items[_nCurrentTaxListIndex].Focused = true;
                        TaxList.Items[_nCurrentTaxListIndex].EnsureVisible();

                    }

                }


                return;
            }

            // The selection branch loads the entry into the editors. The other branch saves and
            // locks them.
            if (e.IsSelected == true)
            // ビンアイテムが新規選択された場合
            {
                // 他の項目が一番下にあると、空白が表示されて見えなくなるので、一時再描画を止める(リフレッシュを表示しない)
                // 詳しくはhttp://msdn.microsoft.com/ja-jp/library/aa302341.aspx
                SendMessage(TaxRateGBox.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
                // WM_SETREDRAW 0 suspends painting of both group boxes while they are enabled.
                // Setting it back to 1, followed by Refresh, repaints each box once in its final
                // state.
                SendMessage(TaxLowerLimitGBox.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);

                TaxRateGBox.Enabled = true;
                SendMessage(TaxRateGBox.Handle, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
                TaxRateGBox.Refresh();// OK押されて再描画させる

                TaxLowerLimitGBox.Enabled = true;
                SendMessage(TaxLowerLimitGBox.Handle, WM_SETREDRAW, (IntPtr)1, IntPtr.Zero);
                TaxLowerLimitGBox.Refresh();

                TypeBox1.Enabled = true;
                TypeBox1.Refresh();

                TaxGrid1.Enabled = true;
                TaxAdjustBtn.Enabled = true;

                // Sets the current index before any reads, because the Prev/Next logic below and
                // later saves use it.
                _nCurrentTaxListIndex = index;
                // The rate is stored in ten-thousandths, so a stored 80000 is shown as 8.0000 by
                // the N4 format.
                TableData.TV_Tax_tax taxdata = ((TableData.T_Tax)m_table_TAX.Data).tax[index];
		        
                // 通番
                TaxNoBox.Text = taxdata.id.ToString();
                
		        // 税率
                TaxRateEdit.Text = ((decimal)taxdata.rate.Value / 10000).ToString("N4");
                
		        // 割引率
                TaxCycleEdit.Text = Env.UintToPrice(taxdata.cycle.Value);

                // Clears all three radio buttons, so only the one matching the stored type ends up
                // checked.
                TaxTableBtn.Checked = false;
                TaxTaxPerBtn.Checked = false;
                TaxDeleteBtn.Checked = false;

                // 税種別
                switch (taxdata.type.Value)
                {
                    // Both TT_INC_TAX and TT_EXC_TAX map to the table button. Which of the two
                    // applies is recomputed by setTaxDataP when the entry is saved.
                    case TableDataEnum.TaxType.TT_DEL:
                        TaxDeleteBtn.Checked = true;
                        break;
                    case TableDataEnum.TaxType.TT_FIXED:
                        TaxTaxPerBtn.Checked = true;
                        break;

					// 税を含むの方
				    case TableDataEnum.TaxType.TT_INC_TAX:
                		TaxTableBtn.Checked = true;
						break;

			        // 税を含まの方
				    case TableDataEnum.TaxType.TT_EXC_TAX:
                		TaxTableBtn.Checked = true;
                		break;
                }
		        
                // Keeps the loaded entry's type in WkTaxType.
                WkTaxType.Value = taxdata.type.Value;

                // グリッドデータ設定
                setTaxDataGrid(taxdata);

                // 金額下限値
                TaxList.Items[index].SubItems[2].Text = Env.UintToPrice(taxdata.lower_tax.Value);
                
            }
            else
            // それ以外の時
            {
                // グリッドのデータを登録する
                TaxUpdateCurrentData(index);
                // After saving, the entry is read back so that the lower-limit column shows the
                // stored value rather than the grid text.
                TableData.TV_Tax_tax taxdata = ((TableData.T_Tax)m_table_TAX.Data).tax[index];
                TaxList.Items[index].SubItems[2].Text = Env.UintToPrice(taxdata.lower_tax.Value);

                // Editors stay disabled until another item is selected, so edits cannot land on a
                // deselected entry.
                TaxRateGBox.Enabled = false;
                TaxLowerLimitGBox.Enabled = false;
                TypeBox1.Enabled = false;
                TaxGrid1.Enabled = false;
                TaxAdjustBtn.Enabled = false;
            }

            // nMax is the last entry index. Prev is off at index 0 or below, which includes -1,
            // and Next is off at the last entry.
            int nMax = ((TableData.T_Tax)m_table_TAX.Data).tax.GetLength(0) - 1;
            if (0 >= _nCurrentTaxListIndex)
            {
                TaxPrevBtn.Enabled = false;
            }
            else
            {
                TaxPrevBtn.Enabled = true;
            }
            if (nMax <= _nCurrentTaxListIndex)
            {
                TaxNextBtn.Enabled = false;
            }
            else
            {
                TaxNextBtn.Enabled = true;
            }
        }

        /// <summary>
        /// 新規選択による状態変化以後の処理を行います。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only when another item became selected and the current entry lost its
            // selection.
            if ((TaxList.SelectedIndices.Count != 0) && (-1 != _nCurrentTaxListIndex) && (_nCurrentTaxListIndex != TaxList.SelectedIndices[0]) && (!TaxList.Items[_nCurrentTaxListIndex].Selected))
            {
                // Reselects the current entry on editor or grid errors. Selecting it raises
                // ItemSelectionChanged again, and that handler deals with the message.
                if ((TaxRateEdit.bOutOfRange == true) || (true == TaxCycleEdit.bOutOfRange) || (TaxAmountGridErr) || (TaxGridErr))
                {
                    TaxList.Items[_nCurrentTaxListIndex].Selected = true;
                }
                // Invalid table data also pulls the selection back, without a second message.
                if (0 != TaxDataChk())
                {
                    TaxList.Items[_nCurrentTaxListIndex].Selected = true;
                    // メッセージ出さない
                    return;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private int TaxDataChk()
        {
            // Returns 0 when the on-screen data is valid and 1 otherwise. iErr doubles as the
            // count of valid grid rows.
            int iErr = 0;
            long tax_rate = 0;
            long wari = 0;
            long minTax0 = 0;

            // Only table mode is validated. Fixed and delete modes always pass.
            if (TaxTableBtn.Checked == true)
            {
                try
                {
                    // 税率のチェック
                    if (TaxRateEdit.Text.Length == 0)
                    {
                        return 1;
                    }
                    // 割引率のチェック
                    if (TaxCycleEdit.Text.Length == 0)
                    {
                        return 1;
                    }
                    // The rate is converted to ten-thousandths, so 8.25 becomes 82500. A negative
                    // or overflowing value makes Convert.ToUInt32 throw, and the catch returns 1.
                    tax_rate = Convert.ToUInt32((decimal)TaxRateEdit.Value * 10000);
                    wari = (long)Env.DecimalPriceToUint64((decimal)TaxCycleEdit.Value);
                }
                catch
                {
                    return 1;
                }

                // ビンの最低金額を求める
                string taxWorkStr;
                decimal workDecimal;
                // minTax0 is set only when row 0 has a nonzero tax amount and a lower limit.
                // Otherwise it stays 0, and the final check fails.
                if ((TaxGrid1.Rows[0].Cells[0].Value != null)
                && (TaxGrid1.Rows[0].Cells[0].Value.ToString() != "")
                && (Env.StringToTax(TaxGrid1.Rows[0].Cells[0].Value.ToString()) != 0)
                && (TaxGrid1.Rows[0].Cells[1].Value.ToString() != ""))
                {
                    taxWorkStr = "";
                    taxWorkStr = TaxGrid1.Rows[0].Cells[1].Value.ToString();

                    workDecimal = Env.StringToTax(taxWorkStr);
                    minTax0 = (long)workDecimal;
                }

                iErr = 0;
                long iii = 0;
                string ss2;
                decimal wa;
                // Counts consecutive usable rows from row 0, with the loop bounded at 73 rows.
                for (; iErr < 73; iErr++)
                {
                    // The first row with a blank cell ends the table.
                    if ((TaxGrid1.Rows[iErr].Cells[0].Value.ToString() == "") || (TaxGrid1.Rows[iErr].Cells[1].Value.ToString() == ""))
                    {
                        break;
                    }

                    ss2 = "";
                    ss2 = TaxGrid1.Rows[iErr].Cells[1].Value.ToString();
                    wa = Env.StringToTax(ss2);

                    // Neighbouring lower limits may differ by at most 9999. For example, 100
                    // followed by 10200 gives 10100 and fails the check.
                    if (iErr >= 1)
                    {
                        if (((long)wa - iii) > 9999)
                        {
                            return 1;
                        }
                    }

                    // A lower limit below the previous one ends the table without counting that
                    // row.
                    if (iii > (long)wa)
                    {
                        break;
                    }
                    iii = (long)wa;
                }
                // Needs a nonzero rate, a nonzero cycle, a valid first row and at least two rows,
                // for example (5,100) and (6,110), which give iErr 2.
                if (tax_rate == 0 || wari == 0 || minTax0 == 0 || iErr < 2)
                {
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// 現在選択中の行のデータを更新します。
        /// </summary>
        /// <param name="index"></param>
        private void TaxUpdateCurrentData(int index)
        {
            // With no table loaded there is nothing to update.
            if (m_table_TAX == null)
                return;

            // Edits that fail TaxDataChk are not written, and the caller is not told.
            if (0 != TaxDataChk())
            {
                return;
            }

            // -1, the value the handlers treat as "no current entry", is ignored. Other
            // out-of-range indexes throw.
            if (index == -1) return;


            if (index < 0 || ((TableData.T_Tax)m_table_TAX.Data).tax.GetLength(0) <= index)
            {
                // 指定したインデックスがおかしい動作としてはあり得ない
                throw new ApplicationException("Parameter is out of range.");
            }

            TableData.TV_Tax_tax updatetaxdata = ((TableData.T_Tax)m_table_TAX.Data).tax[index];

            // 税率
            updatetaxdata.rate.Value = Convert.ToUInt32((decimal)TaxRateEdit.Value * 10000);

            // 割引率
            updatetaxdata.cycle.Value = (UInt16)Env.DecimalPriceToUint64((decimal)TaxCycleEdit.Value);

            // Start values are zeroed first, so a table-mode grid without a usable row 0 stores
            // zeros.
            updatetaxdata.lower_tax.Value = 0;
            updatetaxdata.initial_tax.Value = 0;

            // グリッドからセットする
            // 金額表示、デフォルト時
            if (TaxTableBtn.Checked == true)
            {
                if ((TaxGrid1.Rows[0].Cells[0].Value != null)
                && (TaxGrid1.Rows[0].Cells[0].Value.ToString() != "")
                && (Env.StringToTax(TaxGrid1.Rows[0].Cells[0].Value.ToString()) != 0)
                && (TaxGrid1.Rows[0].Cells[1].Value.ToString() != ""))
                {
                    string taxWorkStr;
                    decimal workDecimal;

                    // Provisional type. setTaxDataP switches it to TT_EXC_TAX when any step
                    // exceeds 99.
                    updatetaxdata.type.Value = TableDataEnum.TaxType.TT_INC_TAX;

                    taxWorkStr = "";
                    taxWorkStr = TaxGrid1.Rows[0].Cells[1].Value.ToString();

                    workDecimal = Env.StringToTax(taxWorkStr);
                    // Convert.ToInt32 rounds the decimal to an integer before the cast to uint.
                    updatetaxdata.lower_tax.Value = (uint)Convert.ToInt32(workDecimal);

                    taxWorkStr = "";
                    taxWorkStr = TaxGrid1.Rows[0].Cells[0].Value.ToString();

                    workDecimal = Env.StringToTax(taxWorkStr);
                    // The tax amount of row 0 becomes the start tax. checkTaxData later rejects
                    // values above MAX_INIT_TAX.
                    updatetaxdata.initial_tax.Value = (ushort)(char)workDecimal;
                }
                else
                {
                    updatetaxdata.lower_tax.Value = 0;
                    updatetaxdata.initial_tax.Value = 0;
                }
            }


            // 固定税、指定
            if (TaxTaxPerBtn.Checked == true)
            {
                // A fixed tax has no cycle, and its amount is stored as lower_tax from row 0,
                // column 1.
                updatetaxdata.type.Value = TableDataEnum.TaxType.TT_FIXED;
                updatetaxdata.cycle.Value = 0;

                // A blank amount leaves lower_tax at the 0 set above.
                if (TaxGrid1.Rows[0].Cells[1].Value.ToString() != "")
                {
                    string taxWorkStr;
                    decimal workDecimal;

                    taxWorkStr = "";
                    taxWorkStr = TaxGrid1.Rows[0].Cells[1].Value.ToString();

                    workDecimal = Env.StringToTax(taxWorkStr);
                    updatetaxdata.lower_tax.Value = (uint)Convert.ToInt32(workDecimal);
                    updatetaxdata.initial_tax.Value = 0;
                    updatetaxdata.break_point.Value = 0;
                }
            }

            // 削除
            if (TaxDeleteBtn.Checked == true)
            {
                // Delete mode clears every numeric field. A zero lower limit is what makes
                // setTaxDataGrid show an empty grid.
                updatetaxdata.type.Value = TableDataEnum.TaxType.TT_DEL;
                updatetaxdata.rate.Value = 0;
                updatetaxdata.lower_tax.Value = 0;
                updatetaxdata.initial_tax.Value = 0;
                updatetaxdata.break_point.Value = 0;
                updatetaxdata.cycle.Value = 0;
            }

            // P値まで計算して格納のデータをセットする
            if (0 == setTaxDataP(ref updatetaxdata))
            {
                // 格納のデータを元にテーブルの構造を設定する
                ((TableData.T_Tax)m_table_TAX.Data).tax[index] = updatetaxdata;
            }
            // The entry was stored into the table only if setTaxDataP returned 0. A failed
            // encoding leaves the table array entry as it was before this call.
            updatetaxdata.sign.Value = TableDataEnum.TaxSign.TS_NOT;

            // 検索のデータを更新する
            TaxList.Items[index].SubItems[1].Text = ((decimal)updatetaxdata.rate.Value / 10000).ToString("N4");
            // The list columns are refreshed from updatetaxdata: the rate in ten-thousandths as
            // N4, and the lower limit.
            TaxList.Items[index].SubItems[2].Text = Env.UintToPrice(updatetaxdata.lower_tax.Value);
        }

        /// <summary>
        /// P値の計算と格納を行います。
        /// </summary>
        /// <returns></returns>
        private int setTaxDataP(ref TableData.TV_Tax_tax taxData)
        {
            decimal wa;
            decimal wb;

            // tax holds each row's lower limit and ptax the step from the previous row. The extra
            // slot keeps ptax[ig + 1] in range on the last encoding pass.
            decimal[] tax = new decimal[PITCHSIZE1 + 1];
            decimal[] ptax = new decimal[PITCHSIZE1 + 1];

            int ig;
            int stop;
            uint vv = 0;
            uint vv2 = 0;

            V_C_P4 lowertax = new V_C_P4();
            V_C_P4 ltax = new V_C_P4();
            TableData.TV_Tax_tax.TV_Tax_tax_pitch_P73 taxpitch1;
            taxpitch1 = new TableData.TV_Tax_tax.TV_Tax_tax_pitch_P73();
            // The step string is replaced before any early return. Fixed and delete entries, as
            // well as failed table entries, therefore carry a fresh, empty pitch.
            taxData.pitch = taxpitch1;

            for (ig = 0; ig < PITCHSIZE1 + 1; ig++)
            {
                tax[ig] = 0;
                ptax[ig] = 0;
            }

            // Non-table modes need no encoding and report success, so the caller stores them.
            if (TaxTableBtn.Checked == false)
            {
                return 0;
            }

            // A table needs a nonzero lower limit and a nonzero cycle; otherwise it returns 1 and
            // the entry is not stored.
            if (taxData.lower_tax.Value == 0)
            {
                return 1;
            }

            if (taxData.cycle.Value == 0)
            {
                return 1;
            }

            lowertax.Value = taxData.lower_tax.Value;       // 金額テーブル：下限
            ltax.Value = taxData.initial_tax.Value;         // 金額テーブル：開始税額    データの持ち方による下記プラス１
            wa = 0;
            wb = 0;

            // wa tracks the previous row's lower limit, starting from row 0's value, which is
            // already in lowertax.
            wa = (decimal)(lowertax.Value);	    //金額テーブル：下限     データの持ち方による下記では -1 しない結果
            // Walks rows 1 onward until a blank or decreasing lower limit, and classifies the step
            // width.
            for (ig = 1; ig < PITCHSIZE1; ig++)
            {
                if ((TaxGrid1.Rows[ig].Cells[1].Value.ToString() == "") || (Env.StringToTax(TaxGrid1.Rows[ig].Cells[1].Value.ToString()) < wa))
                {
                    break;
                }

                // A single step from 100 to 9999 sets wb to 2 (four-digit steps) for the whole
                // table, and a step above 9999 fails. For example, 100, 150, 400 gives steps 50
                // and 250, so wb becomes 2.
                if ((Env.StringToTax(TaxGrid1.Rows[ig].Cells[1].Value.ToString()) - wa) > 99)
                {
                    if ((Env.StringToTax(TaxGrid1.Rows[ig].Cells[1].Value.ToString()) - wa) > 9999)
                    {
                        return 1;   // 金額差分エラー
                    }
                    else
                    {
                        wb = 2;
                    }
                }
                else
                {
                    // Steps of 99 or less set wb to 1 only if no wide step has been seen, so 2 is
                    // never downgraded.
                    if (wb == 0)
                    {
                        wb = 1;	// 金額差分 100円未満の場合
                    }
                }
                wa = Env.StringToTax(TaxGrid1.Rows[ig].Cells[1].Value.ToString());
            }

            // Rows 0 to stop-1 form the table, so stop equals the number of rows.
            stop = ig;

            // wb still 0 means no row after row 0 qualified, so there are no steps to encode.
            if (wb == 0)
            {
                return 1;
            }


            // vv is the last row's lower limit, used for the break point below.
            vv = (uint)wa;
            taxData.type.Value = TableDataEnum.TaxType.TT_INC_TAX;
            if (wb == 2)
            {
                taxData.type.Value = TableDataEnum.TaxType.TT_EXC_TAX;
            }

            for (ig = 0; ig < stop; ig++)
            {
                wa = Env.StringToTax(TaxGrid1.Rows[ig].Cells[1].Value.ToString());
                tax[ig] = wa;
            }

            // ptax[ig] is row ig's lower limit minus row ig-1's. ptax[0] stays 0.
            for (ig = 1; ig < stop; ig++)
            {
                if (TaxGrid1.Rows[ig].Cells[1].Value.ToString() == "")
                {
                    break;
                }
                ptax[ig] = tax[ig] - tax[ig - 1];
            }

            string work;
            work = "";
            // Slot ig holds the step into row ig+1. The slot for row stop gets the end marker, and
            // slots after it receive zero steps.
            for (ig = 0; ig < PITCHSIZE1; ig++)
            {
                vv2 = (uint)ptax[ig + 1];
                if (taxData.type.Value == TableDataEnum.TaxType.TT_INC_TAX)
                {
                    // Example with two-character steps: rows 100, 110, 122 (stop 3) give "10",
                    // "12", the marker, then "00" repeated.
                    if (stop == ig + 1)
                    {
                        work += L_LABEL_UNDEFINED;
                    }
                    else
                    {
                        // 2桁のゼロサプレス対応 "D" (単価ゼロサプレス文字列)
                        work += vv2.ToString("D2");
                    }
                }
                else
                {
                    if (stop == ig + 1)
                    {
                        work += "FFFF";
                    }
                    else
                    {
                        // 4桁のゼロサプレス対応 "D" (単価ゼロサプレス文字列)
                        work += vv2.ToString("D4");
                    }
                    // Four-character tables stop after slots 0 to 35 and append the two-character
                    // marker: 36 × 4 + 2 = 146 characters.
                    if (ig == 35)
                    {
                        work += L_LABEL_UNDEFINED;
                        break;
                    }
                }
            }

            // Cuts the string to the 146 characters of the pitch field, which is 73 two-character
            // slots or the four-character layout above.
            taxData.pitch.NumberStr = work.Substring(0, 146);

            // The break point is the larger of lower_tax and the last lower limit minus cycle. For
            // example, 100, 400 and cycle 50 give 350. If cycle exceeds vv, the wrapped uint turns
            // negative after the int cast, and lower_tax is chosen.
            if ((int)taxData.lower_tax.Value > (int)(vv - taxData.cycle.Value))
            {
                taxData.break_point.Value = taxData.lower_tax.Value;
            }
            else
            {
                taxData.break_point.Value = (vv - taxData.cycle.Value);
            }
            return 0;
        }

        /// <summary>
        /// 税データをチェックし、テーブルに格納します。
        /// </summary>
        /// <returns></returns>
        private bool checkTaxData(TABLE taxdt)
        {
            TABLE buff;
            TableData.T_Tax bData;
            TableData.T_Tax tData;
            try
            {
                // Builds into a new table, so m_table_TAX changes only after every entry passes.
                buff = EcrDataCtrl.EcrDataCtrl.createEcrTable((Byte)EcrTable.TAX);
                bData = (TableData.T_Tax)buff.Data;
                tData = (TableData.T_Tax)taxdt.Data;

                int ii = 0;

                foreach (TableData.TV_Tax_tax taxData in tData.tax)
                {
                    // Any entry above these limits rejects the whole table, and buff is discarded.
                    if (taxData.rate.Value > 9999999 || 
                        taxData.lower_tax.Value > 99999 || 
                        taxData.initial_tax.Value > MAX_INIT_TAX || 
                        taxData.break_point.Value > 99999)
                    {
                        return false;
                    }
                    // Copies by position. A source holding more entries than buff throws, and the
                    // catch returns false.
                    bData.tax[ii] = taxData;
                    ii++;
                }
            }
            catch (Exception)
            {
                return false;
            }

            // 最後にセットする
            m_table_TAX = buff;
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxRateEdit_Validating(object sender, CancelEventArgs e)
        {
            // Skips validation when the list is empty or no entry is current.
            if (TaxList.Items.Count == 0 || _nCurrentTaxListIndex == -1)
            {
                return;
            }

            // Focus plus e.Cancel keeps the user in the rate editor until the value is in range.
            TaxRateEdit.Sanitize();
            if (TaxRateEdit.bOutOfRange)
            {
                ((Control)sender).Focus();
                e.Cancel = true;

                MessageBox.Show(TaxRateEdit.errorMessage, TaxRateEdit.errorTitle);
            }
            else
            {
                // Mirrors the rate text into list column 1 as typed. Saving later rewrites it in
                // N4 form.
                TaxList.Items[_nCurrentTaxListIndex].SubItems[1].Text = "";
                TaxList.Items[_nCurrentTaxListIndex].SubItems[1].Text = TaxRateEdit.Text; ;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxCycleEdit_Validating(object sender, CancelEventArgs e)
        {
            // Unlike the rate editor, this check ignores whether an entry is current.
            if (TaxList.Items.Count == 0)
            {
                return;
            }

            TaxCycleEdit.Sanitize();
            if (TaxCycleEdit.bOutOfRange)
            {
                ((Control)sender).Focus();
                e.Cancel = true;

                MessageBox.Show(TaxCycleEdit.errorMessage, TaxCycleEdit.errorTitle);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxRateMinusChkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the rate text into the current entry's list column whenever the sign box
            // changes and the rate is in range.
            if (TaxList.Items.Count != 0 && !TaxRateEdit.bOutOfRange)
            {
                TaxList.Items[_nCurrentTaxListIndex].SubItems[1].Text = "";
                TaxList.Items[_nCurrentTaxListIndex].SubItems[1].Text += TaxRateEdit.Text;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxPrevBtn_Click(object sender, EventArgs e)
        {
            //個別的にチェックしていたが、エラーチェックメソッドにまとめられたので
            if (0 != TaxDataChk())
            {
                MessageBox.Show(PC_Link.Properties.Resources.ERR_TAX_TABELE, "Table Tax", MessageBoxButtons.OK, MessageBoxIcon.None);
				return;
            }

            // Selecting the previous item raises ItemSelectionChanged, which saves the current
            // entry and loads the new one. At index 0 nothing happens.
            if (0 < _nCurrentTaxListIndex)
            {
                // Indexが前に変更された場合に処理を行います。
                TaxList.Items[_nCurrentTaxListIndex - 1].Selected = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxNextBtn_Click(object sender, EventArgs e)
        {
            //個別的にチェックしていたが/エラーチェックメソッドにまとめられたので
            if (0 != TaxDataChk())
            {
                MessageBox.Show(PC_Link.Properties.Resources.ERR_TAX_TABELE, "Table Tax", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            // Moves only while a later entry exists in the tax array.
            if (((TableData.T_Tax)m_table_TAX.Data).tax.GetLength(0) - 1 > _nCurrentTaxListIndex)
            {
                // Indexが後に変更された場合に処理を行います。
                TaxList.Items[_nCurrentTaxListIndex + 1].Selected = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxSendBtn_Click(object sender, EventArgs e)
        {
            EcrError err;
            // Commits the on-screen edits first. If they fail TaxDataChk, the values already
            // stored in m_table_TAX are sent.
            TaxUpdateCurrentData(_nCurrentTaxListIndex);

            try
            {
                // Sends the whole tax table, using the temp folder, and reports failures through
                // err rather than by throwing.
                m_ecrDataCtrl.ecrTableDownload(m_table_TAX, Env.GetTempFolder(), out err);

                if (!err.isSuccess())
                {
                    EcrCommunicationErrorProc(err);
                }
                return;
            }
            catch (Exception)
            {
                // Unexpected exceptions get the generic application error message, formatted with
                // 99.
                MessageBox.Show(string.Format(PC_Link.Properties.Resources.ERR_APPLICATION,
                99), Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxReceiveBtn_Click(object sender, EventArgs e)
        {

            TABLE newTbl;

            try
            {
                EcrError err;
                // Fetches the tax table into newTbl. A reported failure goes to
                // EcrCommunicationErrorProc and stops the receive.
                newTbl = m_ecrDataCtrl.ecrTableUpload((byte)EcrTable.TAX, Env.GetTempFolder(), out err);
                if (!err.isSuccess())
                {
                    EcrCommunicationErrorProc(err);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format(PC_Link.Properties.Resources.ERR_APPLICATION,
                99), Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A null table without a reported error is treated like an exception.
            if (newTbl == null)
            {
                MessageBox.Show(string.Format(PC_Link.Properties.Resources.ERR_APPLICATION,
                99), Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The table is replaced before saving. If the save fails, m_table_TAX already holds
            // the new table, but setTaxTabData is not called.
            m_table_TAX = newTbl;

            try
            {
                saveTaxData();
            }
            catch (Exception)
            {
                MessageBox.Show(PC_Link.Properties.Resources.ERR_SAVE_FILE,
                Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // Rebuilds the list and selects entry 0, which loads it into the editors.
            setTaxTabData();
        }

        /// <summary>
        /// グリッド列ヘッダーに制限をかけたのでグリッドにおける文字制限はここから
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxGrid1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only digits and backspace (8). Setting Handled drops every other key.
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxGrid1_DecKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                // Also allows the decimal point character held in DecimalPoint.
                if (e.KeyChar != 8 && e.KeyChar != this.DecimalPoint)
                {
                    e.Handled = true;
                }
            }

            // With a currency that has no decimal digits, the decimal point allowed above is
            // rejected again.
            if (Env.GetCurrencyDecimalDigits() == 0)
            {
                if (e.KeyChar == this.DecimalPoint)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// グリッドの編集コントロールに入力制限を設定する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TaxGrid1_EditingControlShowing(Object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewTextBoxEditingControl)
            {
                DataGridViewTextBoxEditingControl tb =
                        (DataGridViewTextBoxEditingControl)e.Control;

                // DataGridView reuses its text editing control across cells. Removing the handlers
                // before adding keeps them from stacking up and running several times per key.
                // Removing a handler that was not attached has no effect.
                tb.KeyPress -= TaxGrid1_DecKeyPress;
                tb.KeyPress -= TaxGrid1_KeyPress;

                // With IME disabled, input arrives as plain key presses that the filter can check.
                tb.ImeMode = ImeMode.Disable;

                // Only the decimal-aware filter is attached to the grid editor.
                tb.KeyPress += TaxGrid1_DecKeyPress;
            }
        }
        #endregion
    }
}
