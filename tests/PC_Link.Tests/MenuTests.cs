using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PC_Link.Tests
{
    public class MenuTests
    {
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
                app.Answer(() => app.Click("menu_Setting_Click"), f =>
                {
                    App.Get<NumericUpDown>(f, "ComPortEdit").Value = 2;
                    App.Fill("DataFolderEdit", folder)(f);
                });

                Assert.True(File.Exists(Path.Combine(folder, "TAX.xml")));
                SettingData saved = new SettingData();
                Assert.True(saved.Load());
                Assert.Equal(2, saved.Data.ComPort);
                Assert.Equal(folder, saved.DataFolder);
            }
        }

        [Fact]
        public void OpenLoadsTheFilesOfTheChosenFolder()
        {
            using (App app = new App())
            {
                AddDepts(app, "4");
                string folder = Path.Combine(app.Root, "copy");
                app.Click("menu_Exit_Click");
                Directory.Move(app.Data, folder);

                app.Start();
                Assert.Empty(app.Get<ListView>("DeptList").Items);
                app.Answer(() => app.Click("menu_Open_Click"), f =>
                {
                    app.Get<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = folder;
                    f.DialogResult = DialogResult.OK;
                }, App.Press(DialogResult.Yes));

                Assert.Equal("04", app.Get<ListView>("DeptList").Items[0].Text);
            }
        }

        [Fact]
        public void SelectAndSendSendsTheTickedRowsAndReceiveGetsThem()
        {
            using (App app = new App())
            {
                AddDepts(app, "1", "2");
                app.Answer(() => app.Click("menu_SelectAndSend_Click"), f =>
                {
                    App.Get<ListView>(f, "SendItemList").Items[1].Checked = true;
                    App.Get<Button>(f, "SendSelectItemBtn").PerformClick();
                });

                app.Click("menu_Receive_Click");

                ListView depts = app.Get<ListView>("DeptList");
                Assert.Single(depts.Items);
                Assert.Equal("02", depts.Items[0].Text);
            }
        }

        [Fact]
        public void ExecMenuDoesNothingOnTheLogoTab()
        {
            using (App app = new App())
            {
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
                app.Answer(() => app.Click("menuTop_About_Click"), f =>
                {
                    text = string.Join(" ", System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<Control>(f.Controls), c => c.Text));
                    f.DialogResult = DialogResult.OK;
                });
                Assert.Contains("PC_Link", text);
                Assert.Contains(Application.ProductVersion, text);
            }
        }
    }
}
