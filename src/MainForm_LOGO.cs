using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EcrDataCtrl;
using PC_Link.Properties;

namespace PC_Link
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Shows the image named in the path box, or the default logo when the box is empty.
		/// An unreadable path sets _bLogoHeaderFilePathError.
		/// </summary>
		private void updateLogoImage1()
		{
			Bitmap image = null;
			try
			{
				if (this.LogoImageFile1Edit.Text.Length != 0)
				{
					// Read through a copy so the file stays unlocked.
					using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(this.LogoImageFile1Edit.Text)))
					using (Image source = Image.FromStream(stream))
					{
						image = new Bitmap(source);
					}
				}
			}
			catch (Exception)
			{
				// An unreadable file leaves image null.
			}
			this._bLogoHeaderFilePathError = (image == null) && (this.LogoImageFile1Edit.Text.Length != 0);
			this.LogoImage1ImageBox.Image = (image != null) ? image : Resources.IMG_DEFAULT_LOGO;
		}

		/// <summary>
		/// Converts the chosen image into m_table_LOGO1: scaled to LOGO_BITMAP_WIDTH x
		/// LOGO_BITMAP_HEIGHT, one row of LOGO_TABLE_SIZE bytes per dot line, 8 dots a byte with the
		/// leftmost in the top bit, 1 for black. Without a valid image the table is left as it is.
		/// </summary>
		private void LogoUpdateCurrentData()
		{
			this.updateLogoImage1();
			if (this.LogoImageFile1Edit.Text.Length == 0 || this._bLogoHeaderFilePathError)
			{
				return;
			}

			byte[][] lines = ((EcrDataCtrl.Format.TableData.T_TmLog1)this.m_table_LOGO1.Data).line;
			using (Bitmap bitmap = new Bitmap(this.LogoImage1ImageBox.Image, LOGO_BITMAP_WIDTH, LOGO_BITMAP_HEIGHT))
			{
				for (int y = 0; y < LOGO_TABLE_NUM; y++)
				{
					byte[] row = new byte[LOGO_TABLE_SIZE];
					for (int x = 0; x < LOGO_BITMAP_WIDTH; x++)
					{
						// Dark opaque dots print; luminance below half is dark.
						Color c = bitmap.GetPixel(x, y);
						if (c.A >= 128 && (c.R * 299 + c.G * 587 + c.B * 114) < 128000)
						{
							row[x / 8] |= (byte)(0x80 >> (x % 8));
						}
					}
					lines[y] = row;
				}
			}
			this._headerLogoEnable = true;
		}

		private void LogoImageFile1SelectBtn_Click(object sender, EventArgs e)
		{
			if (this.LogoFileSelectDialog.ShowDialog() == DialogResult.OK)
			{
				this.LogoImageFile1Edit.Text = this.LogoFileSelectDialog.FileName;
				this.updateLogoImage1();
			}
		}

		/// <summary>
		/// Sends the converted logo the way TaxSendBtn_Click sends the tax table; an unreadable
		/// image sends nothing.
		/// </summary>
		private void LogoSendBtn_Click(object sender, EventArgs e)
		{
			EcrError err;
			this.LogoUpdateCurrentData();
			if (this._bLogoHeaderFilePathError)
			{
				return;
			}

			try
			{
				this.m_ecrDataCtrl.ecrTableDownload(this.m_table_LOGO1, Env.GetTempFolder(), out err);
				if (!err.isSuccess())
				{
					EcrCommunicationErrorProc(err);
				}
			}
			catch (Exception)
			{
				MessageBox.Show(string.Format(Resources.ERR_APPLICATION, 99), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void LogoImageFile1Edit_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
		}
	}
}
