/*
 * Runs the clerk tab of the main form: a list of the clerk records in the first block of
 * m_file_CLERK, an editor panel for the selected record, and send and receive to the register.
 * Selecting a row loads its fields into the editors, and leaving a row writes the editors back
 * through ClerkUpdateCurrentData, which also refreshes the list row. List row positions match
 * record positions in Block[0], so adding and deleting change both at the same index. An
 * out-of-range passcode pins the selection to the current row until it is corrected. m_file_CLERK
 * is null whenever there are no records.
 */
using System;
using System.Windows.Forms;
using EcrDataCtrl;
using EcrDataCtrl.Format;
using FileData = EcrDataCtrl.Format.FileData;
using FileDataEnum = EcrDataCtrl.Format.FileDataEnum;
using PC_Link.Properties;

namespace PC_Link
{
    public partial class MainForm : System.Windows.Forms.Form
    {
		private void ClerkList_ItemSelectionChanged( object sender , ListViewItemSelectionChangedEventArgs e )
		{
			int nIndex = e.ItemIndex;
			ClerkList.Items[nIndex].Focused = true;

			// While the passcode is out of range, both select and deselect are ignored, so the
			// editors keep the current record's unsaved values.
			if ( ClerkPassCodeEdit.bOutOfRange )
			    return;

			if ( e.IsSelected )     // 行選択時.
			{
				// Redraw is suspended on both group boxes so that enabling them repaints each once
				// instead of flickering.
				SendMessage( ClerkTextGBox.Handle , WM_SETREDRAW , IntPtr.Zero , IntPtr.Zero );
				SendMessage( ClerkProgramGBox.Handle , WM_SETREDRAW , IntPtr.Zero , IntPtr.Zero );
				ClerkTextGBox.Enabled = true;
				SendMessage( ClerkTextGBox.Handle , WM_SETREDRAW , (IntPtr)1 , IntPtr.Zero );
				ClerkTextGBox.Refresh();

				ClerkProgramGBox.Enabled = true;
				SendMessage( ClerkProgramGBox.Handle , WM_SETREDRAW , (IntPtr)1 , IntPtr.Zero );
				ClerkProgramGBox.Refresh();

				_nCurrentClerkListIndex = nIndex;
				FileData.R_ClerkPreset_2 record = (FileData.R_ClerkPreset_2)m_file_CLERK.Block[ 0 ].Record[ nIndex ];

				// The code button text holds the code of the record now in the editors, or is
				// empty when none is loaded.
				int nCode = 0;
				if ( ClerkCodeSetBtn.Text.Length > 0 )
				    nCode = int.Parse( ClerkCodeSetBtn.Text );

				// A differing code means the editors still hold another record, so that record is
				// found by its code and saved before the new one is loaded.
				if ( nCode != record.clerk_code.Value )
				{
					if ( nCode != 0 )
					{
						int nOldIndex = getClerkCodeIndex( nCode );
						if ( nOldIndex != -1 )
							ClerkUpdateCurrentData( nOldIndex );
					}

					ClerkCodeSetBtn.Text = record.clerk_code.Value.ToString( "D2" );
					ClerkTextEdit.Text = record.clerk_text.name.Value.ToString();
					ClerkPassCodeEdit.Text = record.preset.secret_code.Value.ToString( "D4" );
					// The check box is the inverse of bit 0 of auto_key; ClerkUpdateCurrentData
					// mirrors this by writing OFF when checked.
					ClerkAutoKeyEnableChkBox.Checked = ( ( (int)record.preset.program.auto_key.Value & 0x01 ) == 0 ) ? true : false;

					// Prev and Next follow the position; with 5 rows, index 0 disables Prev and
					// index 4 disables Next.
					if ( _nCurrentClerkListIndex == 0 )
						ClerkCodePrevBtn.Enabled = false;
					else
						ClerkCodePrevBtn.Enabled = true;

					if ( ClerkList.Items.Count - 1 <= _nCurrentClerkListIndex )
						ClerkCodeNextBtn.Enabled = false;
					else
						ClerkCodeNextBtn.Enabled = true;
				}
			}
			else
			{
				// Deselecting a row stores the editors into that row's record before the panel is
				// disabled.
				ClerkUpdateCurrentData( nIndex );

				ClerkTextGBox.Enabled = false;
				ClerkProgramGBox.Enabled = false;
			}
		}

		private void ClerkList_SelectedIndexChanged( object sender , EventArgs e )
		{
			if ( 0 != ClerkList.SelectedIndices.Count )
			{
				if ( _nCurrentClerkListIndex != ClerkList.SelectedIndices[ 0 ] )
				{
					// Clicking another row while the passcode is invalid reselects the current
					// row, so the user cannot leave it.
					if ( ClerkPassCodeEdit.bOutOfRange )
					    ClerkList.Items[ _nCurrentClerkListIndex ].Selected = true;
				}
			}
		}

		/// <summary>
		/// Linear search that returns the position of the first record with the given code, or -1
		/// when none matches.
		/// </summary>
		private int getClerkCodeIndex( int clerkCode )
		{
			int index = 0;
			foreach ( EcrDataCtrl.Format.FileData.R_ClerkPreset_2 record in m_file_CLERK.Block[ 0 ].Record )
			{
				if ( record.clerk_code.Value == clerkCode )
				{
					return index;
				}
				index++;
			}
			return -1;
		}

		/// <summary>
		/// Returns true when there is no file and false when the passcode is out of range, in which
		/// case nothing is written. An index outside the record array throws.
		/// </summary>
		private bool ClerkUpdateCurrentData( int index )
		{
			if ( null == m_file_CLERK )
			{
				// ダイアログは表示しない.
				return true;
			}
			if ( index < 0 || m_file_CLERK.Block[ 0 ].Record.GetLength( 0 ) <= index )
			{
				throw new System.ApplicationException( "Parameter is out of range." );
			}

			// Sanitize runs first so that bOutOfRange reflects the current text.
			ClerkPassCodeEdit.Sanitize();
			if ( ClerkPassCodeEdit.bOutOfRange )
			{
				return false;
			}

			FileData.R_ClerkPreset_2 record;

			record = (FileData.R_ClerkPreset_2)m_file_CLERK.Block[ 0 ].Record[ index ];
			record.clerk_text.name.Value = ClerkTextEdit.Text;
			record.preset.secret_code.Value = (ushort)ClerkPassCodeEdit.Value;
			record.preset.program.auto_key.Value = ( ClerkAutoKeyEnableChkBox.Checked ) ? FileDataEnum.State.OFF : FileDataEnum.State.ON;

			// リストの該当行も更新する.
			ClerkList.Items[ index ].SubItems[ 0 ].Text = ClerkCodeSetBtn.Text;
			// The row's code column takes the code button text, which names the record loaded in
			// the editors.
			ClerkList.Items[ index ].SubItems[ 1 ].Text = ClerkTextEdit.Text;

			return true;
		}

		private void ClerkCodeSetBtn_Click( object sender , EventArgs e )
		{
			// 検索ダイアログ表示.
			ClerkCodeInputForm codeForm = new ClerkCodeInputForm( "CLERK Code" , 2 );
			if ( DialogResult.OK == codeForm.ShowDialog() )
			{
				// 検索.
				int j = 0;
				// a and j track the closest code below the input, c and b the closest above; 25 is
				// the "none found" value. With codes 03, 07, 12 and input 10, d is -7, -3, 2,
				// giving a=3, j=1 and c=2, b=2. Row 1 (07) is then chosen, because a lower match
				// wins even when the upper one is closer. Codes 25 or more away are never taken,
				// so if both sides are that far, nothing is selected.
				int a = 25;
				int b = 0;
				int c = 25;
				{
					int d;
					for ( int i = 0; i < ClerkList.Items.Count; i++ )
					{
						// The code is read back from the list text, not from the records.
						d = Convert.ToInt32( ClerkList.Items[ i ].SubItems[ 0 ].Text ) - codeForm._nInputNum;
						if ( 0 == d )
						{
							// 見つかった場合はその行を選択.
							a = 0;
							j = i;
							break;
						}
						else if ( 0 > d )
						{
							// 小さい場合は前後比較.
							if ( Math.Abs( d ) < a )
							{
								a = Math.Abs( d );
								j = i;
							}
						}
						else  //( 0 < d )
						{
							// 大きい場合は前後比較.
							if ( Math.Abs( d ) < c )
							{
								c = Math.Abs( d );
								b = i;
							}
						}
					}
				}
				if ( (j < ClerkList.Items.Count) && (a != 25) )
				{
					// 選択.
					ClerkList.Items[ j ].Selected = true;
					// スクロール.
					ClerkList.Items[ j ].EnsureVisible();
				}
				else if ( (b < ClerkList.Items.Count) && (c != 25) )
				{
					// 選択.
					ClerkList.Items[ b ].Selected = true;
					// スクロール.
					ClerkList.Items[ b ].EnsureVisible();
				}
			}
		}

		private void ClerkTextEdit_Leave( object sender , EventArgs e )
		{
			// リスト更新.
			if ( 0 < ClerkList.Items.Count )
			{
				// Keeps the name column in step with the editor as soon as focus leaves it.
				ClerkList.Items[ _nCurrentClerkListIndex ].SubItems[ 1 ].Text = ClerkTextEdit.Text;
			}
		}

		private void ClerkPassCodeEdit_Validating( object sender , System.ComponentModel.CancelEventArgs e )
		{
			if ( 0 == ClerkList.Items.Count )
				return;

			ClerkPassCodeEdit.Sanitize();
			// Cancelling validation holds focus in the passcode editor until the value is in
			// range.
			if ( ClerkPassCodeEdit.bOutOfRange )
			{
				((Control)sender).Focus();
				e.Cancel = true;
				System.Windows.Forms.MessageBox.Show( ClerkPassCodeEdit.errorMessage , ClerkPassCodeEdit.errorTitle );
			}
		}

		private void ClerkCodePrevBtn_Click( object sender , EventArgs e )
		{
			ChangeCurrentClerkIndex( false );
		}

		private void ClerkCodeNextBtn_Click( object sender , EventArgs e )
		{
			ChangeCurrentClerkIndex( true );
		}

		/// <summary>
		/// Stops at either end of the record array. Selecting the neighbour raises
		/// ItemSelectionChanged, which saves the current record and loads the next one.
		/// </summary>
		private void ChangeCurrentClerkIndex( bool bUpCount )
		{
			if ( bUpCount && ( ( m_file_CLERK.Block[ 0 ].Record.GetLength( 0 ) - 1 ) <= _nCurrentClerkListIndex ) )
				return;
			if ( !bUpCount && _nCurrentClerkListIndex <= 0 )
				return;

			if ( bUpCount )
			{
				ClerkList.EnsureVisible( _nCurrentClerkListIndex + 1 );
				ClerkList.Items[ _nCurrentClerkListIndex + 1 ].Selected = true;
			}
			else
			{
				ClerkList.EnsureVisible( _nCurrentClerkListIndex - 1 );
				ClerkList.Items[ _nCurrentClerkListIndex - 1 ].Selected = true;
			}
		}

		private void ClerkRecordMenu_Opening( object sender , System.ComponentModel.CancelEventArgs e )
		{
			if ( IsInputError() )
			{
				e.Cancel = true;
				return;
			}

			// Menu item 1 is the delete entry, which is enabled only when a row is selected.
			ClerkRecordMenu.Items[ 1 ].Enabled = ( 0 != ClerkList.SelectedIndices.Count ) ? true : false;
		}

		private void ctxmenu_ClerkNewRecord_Click( object sender , EventArgs e )
		{
			ushort index = 0;

			// The dialog receives the file by reference.
			ClerkCodeInputForm codeForm = new ClerkCodeInputForm( "CLERK Code" , 2 , ref m_file_CLERK );
			if ( DialogResult.OK != codeForm.ShowDialog() )
				return;

			string strText = codeForm._strCode;

			// テキストなしの新規作成時の処理.
			if ( null == m_file_CLERK )
			{
				byte[] attribute;
				try
				{
					attribute = new byte[ 2 ] { 1 , 4 };
					m_file_CLERK = EcrDataCtrl.EcrDataCtrl.createEcrFile2( 81 , 1 , attribute );
				}
				catch ( Exception )
				{
					MessageBox.Show(
						String.Format( Resources.ERR_APPLICATION , 99 ) ,
						Application.ProductName , MessageBoxButtons.OK , MessageBoxIcon.Error );
					return;
				}
			}
			else
			{
				// 新規追加位置の決定.
				for ( index = 0; index < m_file_CLERK.Block[ 0 ].Record.Length; index++ )
				{
					if ( codeForm._nInputNum < ( (FileData.R_ClerkPreset_2)( m_file_CLERK.Block[ 0 ].Record[ index ] ) ).clerk_code.Value )
						break; // 追加可能な位置を発見したループ脱出.
				}
				// レコード追加処理.
				try
				{
					m_file_CLERK.InsertRecord2( index );
				}
				catch ( Exception )
				{
					MessageBox.Show(
						String.Format( Resources.ERR_APPLICATION , 99 ) ,
						Application.ProductName , MessageBoxButtons.OK , MessageBoxIcon.Error );
					return;
				}
			}

			FileData.R_ClerkPreset_2 record2 = (FileData.R_ClerkPreset_2)m_file_CLERK.Block[ 0 ].Record[ index ];
			setInitialClerkData( (byte)codeForm._nInputNum , record2 );

			// テキスト欄更新.
			int nEditCode = 0;
			if ( ClerkCodeSetBtn.Text.Length > 0 )
				nEditCode = int.Parse( ClerkCodeSetBtn.Text );
			if ( nEditCode == record2.clerk_code.Value )
				ClerkCodeSetBtn.Text = "";

			// ｴﾃﾞｨﾀｺｰﾄﾞに合わせてﾘｽﾄに新規行を挿入.
			ListViewItem item = new ListViewItem( record2.clerk_code.Value.ToString( "D2" ) );
			item.SubItems.Add( record2.clerk_text.name.Value.ToString() );
			// The row is inserted at the same index as the record, which keeps the list and the
			// array aligned.
			ClerkList.Items.Insert( index , item );
			ClerkList.Items[ index ].Selected = true;
			ClerkList.EnsureVisible( index );

			// ﾎﾞﾀﾝ状態更新.
			ClerkCodeSetBtn.Enabled = true;
			ClerkSendBtn.Enabled = true;
		}

		// ﾚｺｰﾄﾞ削除
		private void ctxmenu_ClerkDeleteRecord_Click( object sender , EventArgs e )
		{
			if ( 0 == ClerkList.SelectedIndices.Count )
			    return;

			if ( IsInputError() )
			    return;

			DialogResult result = MessageBox.Show( Resources.MSG_CLERK_CODE_DELETE , Application.ProductName ,
					MessageBoxButtons.YesNo , MessageBoxIcon.Question );
			if ( result == DialogResult.No )
			    return;

			int nLastSelectIndex = ClerkList.SelectedIndices[ 0 ];
			// The row and the record are removed at the same index.
			ClerkList.Items.Remove( ClerkList.SelectedItems[ 0 ] );

			m_file_CLERK.RemoveRecord2( (ushort)nLastSelectIndex );

			// When the last record is gone, the file is dropped, which returns the tab to its
			// empty state.
			if ( m_file_CLERK.Block[ 0 ].Record.Length == 0 )
			{
				m_file_CLERK = null;
				ClerkCodeSetBtn.Text = "";
				// ボタン状態更新.
				ClerkCodeSetBtn.Enabled = false;
				ClerkSendBtn.Enabled = false;
			}
			else
			{
				// The row before the deleted one is selected, or row 0 when the first row was
				// deleted.
				if ( nLastSelectIndex > 0 )
				{
					nLastSelectIndex--;
					ClerkList.Items[ nLastSelectIndex ].Selected = true;
				}
				else
				{
					ClerkList.Items[ 0 ].Selected = true;
				}
			}
		}

		private void ClerkSendBtn_Click( object sender , EventArgs e )
		{
			// Pending edits are written into the current record before the file is sent.
			ClerkUpdateCurrentData( _nCurrentClerkListIndex );

			try
			{
				EcrDataCtrl.EcrError ecrError;
				m_ecrDataCtrl.ecrFileDownload( m_file_CLERK , Env.GetTempFolder() , out ecrError );

				if ( !ecrError.isSuccess() )
					EcrCommunicationErrorProc( ecrError );
			}
			catch ( Exception )
			{
				MessageBox.Show(
				    String.Format( Resources.ERR_APPLICATION , 99 ) ,
				    Application.ProductName , MessageBoxButtons.OK , MessageBoxIcon.Error );
			}
		}

		private void ClerkReceiveBtn_Click( object sender , EventArgs e )
		{
			FILE file;
			try
			{
				EcrDataCtrl.EcrError ecrError;
				// The record type and attribute bytes are passed as given; the upload's error
				// result is checked before the file is used.
				file = m_ecrDataCtrl.ecrFileUpload( 81 , new byte[] { 1 , 3 , 4 } , Env.GetTempFolder() , out ecrError );

				if ( !ecrError.isSuccess() )
				{
					EcrCommunicationErrorProc( ecrError );
					return;
				}
			}
			catch ( Exception )
			{
				MessageBox.Show(
				    String.Format( Resources.ERR_APPLICATION , 99 ) ,
				    Application.ProductName , MessageBoxButtons.OK , MessageBoxIcon.Error );
				return;
			}

			if ( null == file )
			{
				MessageBox.Show(
				    String.Format( Resources.ERR_APPLICATION , 99 ) ,
				    Application.ProductName , MessageBoxButtons.OK , MessageBoxIcon.Error );
				return;
			}

			// A received file with no records is stored as null, matching the empty state used
			// elsewhere.
			if ( 0 == file.Block[ 0 ].Record.Length )
			{
				m_file_CLERK = null;
			}
			else
			{
				m_file_CLERK = file;
			}

			// The tab is rebuilt from the new file before it is saved.
			setClerkTabData();

			try
			{
				// 送受信成功時点で、ファイルの保存に失敗しようが、ファイルが無でも送受信は成功でファイルは削除されるので、
				// 送受信の成否に影響しないよう イベントハンドラ内ですべての例外を捕まえます.
				saveClerkData();
			}
			catch ( Exception )
			{
				MessageBox.Show( Resources.ERR_SAVE_FILE ,
					Application.ProductName , MessageBoxButtons.OK , MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Standard form disposal, which releases the components container when disposing is true.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
