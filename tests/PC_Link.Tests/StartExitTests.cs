/*
 * Checks that start-up reads the data folder into the tabs and that exit saves every tab so the
 * next start shows the same records and window position. Both tests drive an App over a data
 * folder. The first writes a department file before calling Start. The second edits through menu
 * clicks whose dialogs are answered in advance, then exits and starts again on the same folder.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EcrDataCtrl.Format;
using EcrDataCtrl.Format.FileData;
using Xunit;

namespace PC_Link.Tests
{
    public class StartExitTests
    {
        [Fact]
        public void StartFillsTheTabsFromTheDataFolder()
        {
            using (App app = new App(false))
            {
                Directory.CreateDirectory(app.Data);
                // The record in slot 0 becomes department 3 named BREAD and slot 1 department 7,
                // so the list is expected to hold two rows.
                FILE dept = EcrDataCtrl.EcrDataCtrl.createEcrFile2(1, 2, new byte[] { 1, 3, 4 });
                ((R_Depatment_2)dept.Block[0].Record[0]).dept_code.Value = 3;
                ((R_Depatment_2)dept.Block[0].Record[0]).text.name.Value = "BREAD";
                ((R_Depatment_2)dept.Block[0].Record[1]).dept_code.Value = 7;
                EcrDataCtrl.EcrDataCtrl.saveXmlFile2(dept, app.Data + "/DEPT.xml");

                app.Start();

                TabControl tabs = app.Get<TabControl>("OperationSelectTabCtrl");
                Assert.Equal(new[] { "DeptTab", "PluUpcTab", "ClerkTab", "LogoTextTab", "LogoTab", "TaxTab", "SalesTab" },
                    tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                ListView depts = app.Get<ListView>("DeptList");
                Assert.Equal(2, depts.Items.Count);
                // Code 3 is shown with two digits, as "03".
                Assert.Equal("03", depts.Items[0].SubItems[0].Text);
                Assert.Equal("BREAD", depts.Items[0].SubItems[1].Text);
                Assert.Equal(4, app.Get<ListView>("TaxList").Items.Count);
            }
        }

        [Fact]
        public void ExitSavesEveryTabAndTheNextStartShowsIt()
        {
            using (App app = new App())
            {
                // Answer runs the click and fills CodeEdit in the dialog it opens, so each new
                // record gets the code given.
                app.Answer(() => app.Click("ctxmenu_PluEanNewRecord_Click"), App.Fill("CodeEdit", "12"));
                app.Answer(() => app.Click("ctxmenu_ClerkNewRecord_Click"), App.Fill("CodeEdit", "3"));
                app.Answer(() => app.Click("ctxmenu_DeptNewRecord_Click"), App.Fill("CodeEdit", "5"));
                app.Get<TextBox>("DeptTextEdit").Text = "APPLES";
                app.Form.Left = 40;
                app.Form.Top = 30;
                // No window opens: a failed save would ask whether to close anyway.
                app.Answer(() => app.Click("menu_Exit_Click"));

                // Exit disposed the form, so the checks below depend on Start building a new one
                // from the saved files.
                Assert.True(app.Form.IsDisposed);
                foreach (string name in new[] { "DEPT.xml", "PLU.xml", "CLERK.xml", "LOGOTEXT.xml", "TAX.xml" })
                {
                    Assert.True(File.Exists(Path.Combine(app.Data, name)), name);
                }

                app.Start();
                ListViewItem item = app.Get<ListView>("DeptList").Items[0];
                Assert.Equal("05", item.SubItems[0].Text);
                Assert.Equal("APPLES", item.SubItems[1].Text);
                // The position set before exit comes back after the restart, so exit stored it
                // too.
                Assert.Equal(40, app.Form.Left);
                Assert.Equal(30, app.Form.Top);
            }
        }
    }
}
