/*
 * Checks the logo tab. It tests the text box's line limits and the text's round trip through
 * FILE161.xml under the register's COM1 folder. It also tests the image path check, the preview
 * and the conversion into the TABLE2.xml line table. Both tests start App with no seeded data and
 * read the register files back with the EcrDataCtrl loaders.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EcrDataCtrl;
using EcrDataCtrl.Format;
using EcrDataCtrl.Format.TableData;
using Xunit;

namespace PC_Link.Tests
{
    public class LogoTests
    {
        [Fact]
        public void LogoTextKeepsSixLinesOfThirtyAndGoesToTheRegisterAndBack()
        {
            using (App app = new App())
            {
                TextBox box = app.Get<TextBox>("LogoTextBox");
                string[] lines = { "SHOP", new string('x', 35), "3", "4", "5", "6", "7" };
                box.Text = string.Join(System.Environment.NewLine, lines);
                // Seven lines with a 35-character second line come back as six lines, the second
                // cut to 30 characters.
                Assert.Equal(new[] { "SHOP", new string('x', 30), "3", "4", "5", "6" }, box.Lines);

                app.Click("LogoTextSendBtn_Click");
                EcrError err;
                FILE held = EcrDataCtrl.EcrDataCtrl.loadXmlFile(Path.Combine(app.Register, "COM1", "FILE161.xml"), out err);
                // One register record per box line, in order, so the sent file mirrors the six
                // kept lines.
                Assert.Equal(box.Lines, held.Block[0].Record.Select(r => ((EcrDataCtrl.Format.FileData.R_LogoText)r).text.text.Value));

                box.Text = "OTHER";
                // Receiving overwrites "OTHER" with the register's six lines, starting with SHOP.
                app.Click("LogoTextReceiveBtn_Click");
                Assert.Equal("SHOP", box.Lines[0]);
                Assert.Equal(6, box.Lines.Length);

                // A register that holds no logo text answers with an error; the tab and its file stay.
                File.Delete(Path.Combine(app.Register, "COM1", "FILE161.xml"));
                string saved = File.ReadAllText(Path.Combine(app.Data, "LOGOTEXT.xml"));
                box.Text = "OTHER";
                app.Answer(() => app.Click("LogoTextReceiveBtn_Click"), App.Press(DialogResult.OK));
                Assert.Contains("communication error", app.Messages.Single());
                Assert.Equal("OTHER", box.Lines[0]);
                Assert.Equal(saved, File.ReadAllText(Path.Combine(app.Data, "LOGOTEXT.xml")));
            }
        }

        [Fact]
        public void LogoImageIsPreviewedConvertedAndSent_ABadPathSendsNothing()
        {
            using (App app = new App())
            {
                string table = Path.Combine(app.Register, "COM1", "TABLE2.xml");
                TextBox file = app.Get<TextBox>("LogoImageFile1Edit");
                file.Text = Path.Combine(app.Root, "missing.png");
                // A path to no file sets _bLogoHeaderFilePathError and writes no TABLE2.xml at
                // all.
                app.Click("LogoSendBtn_Click");
                Assert.True(app.Get<bool>("_bLogoHeaderFilePathError"));
                Assert.False(File.Exists(table));

                // Left half black, right half white; 36x13 is scaled to 360x130.
                using (Bitmap image = new Bitmap(36, 13))
                {
                    using (Graphics g = Graphics.FromImage(image))
                    {
                        g.Clear(Color.White);
                        g.FillRectangle(Brushes.Black, 0, 0, 18, 13);
                    }
                    image.Save(Path.Combine(app.Root, "logo.png"), System.Drawing.Imaging.ImageFormat.Png);
                }
                file.Text = Path.Combine(app.Root, "logo.png");
                app.Click("LogoSendBtn_Click");

                Assert.False(app.Get<bool>("_bLogoHeaderFilePathError"));
                // The preview keeps the source width of 36, while the sent table gets 130 lines,
                // one per scaled row.
                Assert.Equal(36, app.Get<PictureBox>("LogoImage1ImageBox").Image.Width);
                EcrError err;
                byte[][] sent = ((T_TmLog1)EcrDataCtrl.EcrDataCtrl.loadXmlTable(table, out err).Data).line;
                Assert.Equal(130, sent.Length);
                // In every line the sampled bytes 10 and 20 are all set and bytes 30 and 40 all
                // clear, the test's reading of the black left half and white right half.
                Assert.All(sent, row => Assert.Equal(new byte[] { 0xFF, 0xFF, 0, 0 }, new[] { row[10], row[20], row[30], row[40] }));
            }
        }
    }
}
