/*
 * Copies data to and from folders on drive E through the SD card window. Pick answers
 * SDCardIOForm, and Files lists a folder's file names in order. WithApples starts a program whose
 * one department, 05, was renamed APPLES without moving off it, so the copied data shows whether
 * that pending edit went out.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PC_Link.Tests
{
    public class SdCardTests
    {
        /// <summary>Answers SDCardIOForm: picks drive E and the folder, then presses the button.</summary>
        internal static Action<Form> Pick(string folder, string button)
        {
            return f =>
            {
                App.Get<ListBox>(f, "DriveList").SelectedItem = "E";
                App.Get<ListBox>(f, "FolderList").SelectedItem = folder;
                App.Get<Button>(f, button).PerformClick();
            };
        }

        private static string[] Files(App app, string folder)
        {
            return Directory.GetFiles(Path.Combine(app.Sd, "E", folder)).Select(Path.GetFileName).OrderBy(n => n).ToArray();
        }

        private static App WithApples()
        {
            App app = new App();
            app.Answer(() => app.Click("ctxmenu_DeptNewRecord_Click"), App.Fill("CodeEdit", "5"));
            app.Get<TextBox>("DeptTextEdit").Text = "APPLES";
            return app;
        }

        [Fact]
        public void CurrentTabIsSentToSdAndGotBack_AFolderWithoutItsFileFails()
        {
            using (App app = WithApples())
            {
                Directory.CreateDirectory(Path.Combine(app.Sd, "E", "SHOP"));
                Directory.CreateDirectory(Path.Combine(app.Sd, "E", "EMPTY"));
                // Sending from the department tab writes only that tab's file, DEPT.xml.
                app.Answer(() => app.Click("Export_Btn_Click"), Pick("SHOP", "OkBtn"), App.Press(DialogResult.Yes));
                Assert.Equal(new[] { "DEPT.xml" }, Files(app, "SHOP"));

                ListView depts = app.Get<ListView>("DeptList");
                app.Get<TextBox>("DeptTextEdit").Text = "PEARS";
                // EMPTY holds no DEPT.xml, so the read fails, OK answers the error and the unsent
                // PEARS stays.
                app.Answer(() => app.Click("Import_Btn_Click"), Pick("EMPTY", "OkBtn"), App.Press(DialogResult.Yes), App.Press(DialogResult.OK));
                Assert.Contains("could not be read from the SD card", app.Messages.Last());
                Assert.Equal("PEARS", depts.Items[0].SubItems[1].Text);

                app.Answer(() => app.Click("Import_Btn_Click"), Pick("SHOP", "OkBtn"), App.Press(DialogResult.Yes));
                Assert.Equal("APPLES", depts.Items[0].SubItems[1].Text);
            }
        }

        [Fact]
        public void AllDataGoesToANewSdFolderAndComesBack()
        {
            using (App app = WithApples())
            {
                app.Answer(() => app.Click("menu_ExportImport_Click"), f =>
                {
                    App.Get<ListBox>(f, "DriveList").SelectedItem = "E";
                    // NewFolderBtn opens a name dialog, answered by the next responder with ALL,
                    // after which the new folder can be picked and sent to.
                    App.Get<Button>(f, "NewFolderBtn").PerformClick();
                    Pick("ALL", "ExportBtn")(f);
                }, App.Fill("FolderNameEdit", "ALL"), App.Press(DialogResult.Yes));
                // Sending all data writes the department, logo text and tax files.
                Assert.Equal(new[] { "DEPT.xml", "LOGOTEXT.xml", "TAX.xml" }, Files(app, "ALL"));

                app.Get<TextBox>("DeptTextEdit").Text = "PEARS";
                // Reading ALL back brings APPLES over the unsent PEARS edit.
                app.Answer(() => app.Click("menu_ExportImport_Click"), Pick("ALL", "ImportBtn"), App.Press(DialogResult.Yes));
                Assert.Equal("APPLES", app.Get<ListView>("DeptList").Items[0].SubItems[1].Text);
            }
        }
    }
}
