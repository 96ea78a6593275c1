/*
 * Exercises the main menu: settings, opening a data folder, exit, select-and-send, receive and
 * About. AddDepts adds departments through the new-record code dialog. The tests then answer each
 * menu's dialogs in order and check the settings store, the files in the data and register
 * folders, and the department list. Port folders under app.Register stand for connected registers,
 * so creating or deleting one decides where a send goes or whether it fails.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PC_Link.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Each code opens its own code dialog, answered by filling CodeEdit; the new department
        /// becomes the shown one, so the last code given ends up selected.
        /// </summary>
        static void AddDepts(App app, params string[] codes)
        {
            foreach (string code in codes)
            {
                app.Answer(() => app.Click("ctxmenu_DeptNewRecord_Click"), App.Fill("CodeEdit", code));
            }
        }

        [Fact]
        public void SettingsKeepThePortAndWriteTheDataIntoANewFolder()
        {
            using (App app = new App())
            {
                string folder = Path.Combine(app.Root, "other");
                AddDepts(app, "4");
                // A COM2 folder must exist for the later send to port 2 to reach a register.
                Directory.CreateDirectory(Path.Combine(app.Register, "COM2"));
                app.Answer(() => app.Click("menu_Setting_Click"), f =>
                {
                    App.Get<NumericUpDown>(f, "ComPortEdit").Value = 2;
                    App.Fill("DataFolderEdit", folder)(f);
                });

                // Changing the folder writes the current data there, TAX.xml among it, and a fresh
                // SettingData loads the new port and folder.
                Assert.True(File.Exists(Path.Combine(folder, "TAX.xml")));
                SettingData saved = new SettingData();
                Assert.True(saved.Load());
                Assert.Equal(2, saved.Data.ComPort);
                Assert.Equal(folder, saved.DataFolder);

                // The next send goes to the new port without a restart.
                app.Click("DeptExportBtn_Click");
                Assert.True(File.Exists(Path.Combine(app.Register, "COM2", "FILE1.xml")));
                Assert.False(File.Exists(Path.Combine(app.Register, "COM1", "FILE1.xml")));
            }
        }

        [Fact]
        public void OpenLoadsTheFilesOfTheChosenFolder()
        {
            using (App app = new App())
            {
                AddDepts(app, "4");
                string folder = Path.Combine(app.Root, "copy");
                // Exit writes the data folder, which is then moved away, so the restarted program
                // finds no departments.
                app.Click("menu_Exit_Click");
                Directory.Move(app.Data, folder);

                app.Start();
                Assert.Empty(app.Get<ListView>("DeptList").Items);
                // The folder browser is answered by setting folderBrowserDialog1's path and
                // closing with OK; Yes confirms the open.
                app.Answer(() => app.Click("menu_Open_Click"), f =>
                {
                    app.Get<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = folder;
                    f.DialogResult = DialogResult.OK;
                }, App.Press(DialogResult.Yes));

                Assert.Equal("04", app.Get<ListView>("DeptList").Items[0].Text);

                // A folder whose files fail to load leaves the open folder and its data in place,
                // and the exit saves nothing into the failed folder.
                string bad = Path.Combine(app.Root, "bad");
                Directory.CreateDirectory(bad);
                File.Copy(Path.Combine(folder, "DEPT.xml"), Path.Combine(bad, "DEPT.xml"));
                EcrDataCtrl.EcrError err;
                // The bad folder gets a valid DEPT.xml but a LOGOTEXT.xml whose text is null, so
                // its load fails and the extra OK answers the error.
                EcrDataCtrl.Format.FILE text = EcrDataCtrl.EcrDataCtrl.loadXmlFile(Path.Combine(folder, "LOGOTEXT.xml"), out err);
                ((EcrDataCtrl.Format.FileData.R_LogoText)text.Block[0].Record[0]).text.text.Value = null;
                EcrDataCtrl.EcrDataCtrl.saveXmlFile(text, Path.Combine(bad, "LOGOTEXT.xml"));
                string badText = File.ReadAllText(Path.Combine(bad, "LOGOTEXT.xml"));
                app.Answer(() => app.Click("menu_Open_Click"), f =>
                {
                    app.Get<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = bad;
                    f.DialogResult = DialogResult.OK;
                }, App.Press(DialogResult.Yes), App.Press(DialogResult.OK));
                Assert.Equal(new[] { "04" }, app.Get<ListView>("DeptList").Items.Cast<ListViewItem>().Select(i => i.Text));
                app.Click("menu_Exit_Click");
                Assert.Equal(badText, File.ReadAllText(Path.Combine(bad, "LOGOTEXT.xml")));
                Assert.False(File.Exists(Path.Combine(bad, "TAX.xml")));
            }
        }

        [Fact]
        public void SelectAndSendSendsTheTickedRowsAndReceiveGetsThem()
        {
            using (App app = new App())
            {
                AddDepts(app, "1", "2", "5");
                // The Minus preset goes on 05, the department shown after the last add; ticking
                // rows 1 and 2 sends 02 and 05 only, and receiving brings back just those two,
                // with 05 at index 1.
                app.Get<CheckBox>("DeptSignPresetChkBox").Checked = true;
                app.Answer(() => app.Click("menu_SelectAndSend_Click"), f =>
                {
                    App.Get<ListView>(f, "SendItemList").Items[1].Checked = true;
                    App.Get<ListView>(f, "SendItemList").Items[2].Checked = true;
                    App.Get<Button>(f, "SendSelectItemBtn").PerformClick();
                });

                app.Click("menu_Receive_Click");

                ListView depts = app.Get<ListView>("DeptList");
                Assert.Equal(new[] { "02", "05" }, depts.Items.Cast<ListViewItem>().Select(i => i.Text));
                // The Minus department reaches the register as minus.
                var minus = (EcrDataCtrl.Format.FileData.R_Depatment_2)app.Get<EcrDataCtrl.Format.FILE>("m_file_DEPT").Block[0].Record[1];
                Assert.Equal(EcrDataCtrl.Format.FileDataEnum.Sign.MINUS, minus.preset.program_tax.sign.Value);
            }
        }

        [Fact]
        public void ExecMenuDoesNothingOnTheLogoTab()
        {
            using (App app = new App())
            {
                // Tab 4 is the logo tab; with COM1 removed, any send or receive that ran would
                // raise a communication error.
                app.Get<TabControl>("OperationSelectTabCtrl").SelectedIndex = 4;
                Directory.Delete(Path.Combine(app.Register, "COM1"));
                // No window opens: neither the selection nor a communication error.
                app.Answer(() =>
                {
                    app.Click("menu_SelectAndSend_Click");
                    app.Click("menu_Receive_Click");
                });
                Assert.False(app.Get<ToolStripMenuItem>("menuTop_Record").Enabled);
            }
        }

        [Fact]
        public void AboutShowsTheProgramAndItsVersion()
        {
            using (App app = new App())
            {
                string text = null;
                bool versionFits = false;
                app.Answer(() => app.Click("menuTop_About_Click"), f =>
                {
                    text = string.Join(" ", System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<Control>(f.Controls), c => c.Text));
                    versionFits = App.Get<Label>(f, "VersionLabel").Right <= f.ClientSize.Width;
                    f.DialogResult = DialogResult.OK;
                });
                Assert.Contains("PC_Link", text);
                Assert.Contains("Version 1.0.0 ", text + " ");
                Assert.True(versionFits);
            }
        }
    }
}
