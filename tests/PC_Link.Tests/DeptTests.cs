/*
 * Drives the department tab end to end, starting App from a DEPT.xml that MakeFile builds. Each
 * test seeds departments by code and works the controls and handlers by name. It answers the
 * dialogs they open, then checks the list rows, the shown code, the m_file_DEPT records, the data
 * folder and the files under the register's COM1 folder. Rows is shared with PluTests.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EcrDataCtrl;
using EcrDataCtrl.Format;
using EcrDataCtrl.Format.FileData;
using EcrDataCtrl.Format.FileDataEnum;
using Xunit;

namespace PC_Link.Tests
{
    public class DeptTests
    {
        // Starts the program with departments of the given codes in the data folder.
        private static App Start(params byte[] codes)
        {
            return App.StartWith(MakeFile(codes), "DEPT.xml");
        }

        /// <summary>
        /// Builds a kind-1 file with one record per code, in the given order, each named "D" plus
        /// its code, so codes 3 and 7 give rows "03 D3 0.00" and "07 D7 0.00"; the byte array goes
        /// to createEcrFile2 unchanged.
        /// </summary>
        private static FILE MakeFile(params byte[] codes)
        {
            FILE file = EcrDataCtrl.EcrDataCtrl.createEcrFile2(1, (ushort)codes.Length, new byte[] { 1, 3, 4 });
            for (int i = 0; i < codes.Length; i++)
            {
                ((R_Depatment_2)file.Block[0].Record[i]).dept_code.Value = codes[i];
                ((R_Depatment_2)file.Block[0].Record[i]).text.name.Value = "D" + codes[i];
            }
            return file;
        }

        // The texts of a list's rows, its columns joined by spaces.
        internal static string[] Rows(App app, string list = "DeptList")
        {
            // Each row becomes its subitem texts in column order, so a department reads "03 BREAD
            // -1.50" and a PLU "00042 APPLE 2.50"; an empty list gives an empty array.
            return app.Get<ListView>(list).Items.Cast<ListViewItem>()
                .Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
        }

        private static string RegisterPath(App app)
        {
            // Department sends land in FILE1.xml, matching the kind 1 used in MakeFile; deleting
            // the COM1 folder is how the tests cut the register off.
            return Path.Combine(app.Register, "COM1", "FILE1.xml");
        }

        [Fact]
        public void DepartmentsAreEditedMovedFoundAddedAndDeleted()
        {
            using (App app = Start(3, 7, 12))
            {
                Button code = app.Get<Button>("DeptCodeSetBtn");
                Assert.Equal("03", code.Text);
                app.Get<TextBox>("DeptTextEdit").Text = "BREAD";
                app.Get<TextBox>("DeptPriceEdit").Text = "1.5";
                app.Get<CheckBox>("DeptTax2ChkBox").Checked = true;
                app.Get<CheckBox>("DeptSignPresetChkBox").Checked = true;
                // Moving on commits the edits of the shown department: "1.5" is kept as 150
                // hundredths, Tax2 sets taxable2, and the Minus preset sets the sign, which the
                // row shows as -1.50.
                app.Click("DeptCodeNextBtn_Click");
                Assert.Equal("07", code.Text);
                R_Depatment_2 first = (R_Depatment_2)app.Get<FILE>("m_file_DEPT").Block[0].Record[0];
                Assert.Equal("BREAD", first.text.name.Value);
                Assert.Equal(150u, first.price.price.Value);
                Assert.Equal(Answer.Yes, first.preset.program_tax.taxable2.Value);
                Assert.Equal(Sign.MINUS, first.preset.program_tax.sign.Value);
                Assert.Equal("03 BREAD -1.50", Rows(app)[0]);
                // Going back shows the kept text, and at the first code, 03, Prev is disabled.
                app.Click("DeptCodePrevBtn_Click");
                Assert.Equal("BREAD", app.Get<TextBox>("DeptTextEdit").Text);
                Assert.False(app.Get<Button>("DeptCodePrevBtn").Enabled);

                // Find: an absent code selects the nearest lower one (7 rather than 12).
                app.Answer(() => app.Click("DeptCodeSetBtn_Click"), App.Fill("CodeEdit", "11"));
                Assert.Equal("07", code.Text);

                // Code 9 is inserted between 7 and 12 rather than appended, gets the default name
                // "DEPT.09" and a zero price, and becomes the shown department.
                app.Answer(() => app.Click("menu_NewRecord_Click"), App.Fill("CodeEdit", "9"));
                Assert.Equal(new[] { "03 BREAD -1.50", "07 D7 0.00", "09 DEPT.09 0.00", "12 D12 0.00" }, Rows(app));
                Assert.Equal("09", code.Text);

                // Answering No keeps all four rows; that prompt is Messages[0], so the Yes prompt
                // is Messages[1], and deleting 09 moves the shown code back to 07, the row before
                // it.
                app.Answer(() => app.Click("ctxmenu_DeptDeleteRecord_Click"), App.Press(DialogResult.No));
                Assert.Equal(4, Rows(app).Length);
                app.Answer(() => app.Click("ctxmenu_DeptDeleteRecord_Click"), App.Press(DialogResult.Yes));
                Assert.Contains("Delete the selected department", app.Messages[1]);
                Assert.Equal(new[] { "03 BREAD -1.50", "07 D7 0.00", "12 D12 0.00" }, Rows(app));
                Assert.Equal(3, app.Get<FILE>("m_file_DEPT").Block[0].Record.Length);
                Assert.Equal("07", code.Text);
            }
        }

        [Fact]
        public void PriceOutOfRangeKeepsTheFieldTheDepartmentAndTheTab()
        {
            using (App app = Start(3, 7))
            {
                TabControl tabs = app.Get<TabControl>("OperationSelectTabCtrl");
                TextBox price = app.Get<TextBox>("DeptPriceEdit");
                price.Text = "1000000";
                try
                {
                    // The handler is called directly with its own CancelEventArgs; 1000000 is
                    // above the 999999.99 limit, so an error box opens and is answered with OK.
                    app.Answer(() => App.Call(app.Form, "DeptPriceEdit_Validating", price, new CancelEventArgs()), App.Press(DialogResult.OK));
                    Assert.Contains("999999.99", app.Messages.Single());
                    // While the price is out of range, picking another row, changing tab and
                    // adding a record are all refused: the code stays 03, the tab 0 and the list
                    // two rows.
                    app.Get<ListView>("DeptList").Items[1].Selected = true;
                    app.Answer(() => tabs.SelectedIndex = 1);
                    app.Answer(() => app.Click("ctxmenu_DeptNewRecord_Click"));
                    Assert.Equal("03", app.Get<Button>("DeptCodeSetBtn").Text);
                    Assert.Equal(0, tabs.SelectedIndex);
                    Assert.Equal(2, Rows(app).Length);
                }
                finally
                {
                    // A field left out of range would stop the window from closing.
                    price.Text = "2";
                }
                // Once "2" validates, the tab change goes through and the first record holds 200
                // hundredths.
                App.Call(app.Form, "DeptPriceEdit_Validating", price, new CancelEventArgs());
                tabs.SelectedIndex = 1;
                Assert.Equal(1, tabs.SelectedIndex);
                Assert.Equal(200u, ((R_Depatment_2)app.Get<FILE>("m_file_DEPT").Block[0].Record[0]).price.price.Value);
            }
        }

        [Fact]
        public void CodeDialogRefusesAnExistingOrOutOfRangeCode()
        {
            using (App app = Start(3, 7))
            {
                // One code dialog answers three times: 7 is refused as already registered, 0 as
                // outside 1 to 99, and Cancel closes it without adding a row.
                app.Answer(() => app.Click("ctxmenu_DeptNewRecord_Click"),
                    App.Fill("CodeEdit", "7"), App.Press(DialogResult.OK),
                    App.Fill("CodeEdit", "0"), App.Press(DialogResult.OK),
                    App.Press(DialogResult.Cancel));
                Assert.Contains("already registered", app.Messages[0]);
                Assert.Contains("1 to 99", app.Messages[1]);
                Assert.Equal(new[] { "03 D3 0.00", "07 D7 0.00" }, Rows(app));
            }
        }

        [Fact]
        public void SendPutsTheEditedDepartmentsInTheRegisterAndReceiveShowsWhatItHolds()
        {
            using (App app = Start(3, 7))
            {
                app.Get<TextBox>("DeptTextEdit").Text = "BREAD";
                // The name is sent without moving off the department, so the send itself commits
                // it: the register file holds BREAD, then D7.
                app.Click("DeptExportBtn_Click");
                EcrError err;
                FILE held = EcrDataCtrl.EcrDataCtrl.loadXmlFile2(1, RegisterPath(app), out err);
                Assert.Equal(new[] { "BREAD", "D7" }, held.Block[0].Record.Select(r => ((R_Depatment_2)r).text.name.Value));

                FILE svs = MakeFile(9, 10);
                ((R_Depatment_2)svs.Block[0].Record[0]).preset.program.item_type.Value = ItemType.SVS;
                EcrDataCtrl.EcrDataCtrl.saveXmlFile2(svs, RegisterPath(app));
                // Receiving replaces the list with the register's departments, shows the first and
                // saves them into DEPT.xml.
                app.Click("DeptImprotBtn_Click");
                Assert.Equal(new[] { "09 D9 0.00", "10 D10 0.00" }, Rows(app));
                Assert.Equal("09", app.Get<Button>("DeptCodeSetBtn").Text);
                FILE saved = EcrDataCtrl.EcrDataCtrl.loadXmlFile2(1, Path.Combine(app.Data, "DEPT.xml"), out err);
                Assert.Equal(9, ((R_Depatment_2)saved.Block[0].Record[0]).dept_code.Value);
                // An SVS department, which has no button, stays SVS when the user moves on.
                app.Click("DeptCodeNextBtn_Click");
                Assert.Equal(ItemType.SVS, ((R_Depatment_2)app.Get<FILE>("m_file_DEPT").Block[0].Record[0]).preset.program.item_type.Value);
            }
        }

        [Fact]
        public void RegisterNotConnectedGivesTheCommunicationErrorAndKeepsTheList()
        {
            using (App app = Start(3, 7))
            {
                Directory.Delete(Path.Combine(app.Register, "COM1"), true);
                // With COM1 gone, the send and the receive each raise one communication error,
                // answered with OK, and the list stays as it was.
                app.Answer(() => app.Click("DeptExportBtn_Click"), App.Press(DialogResult.OK));
                app.Answer(() => app.Click("DeptImprotBtn_Click"), App.Press(DialogResult.OK));
                Assert.All(app.Messages, m => Assert.Contains("communication error", m));
                Assert.Equal(2, app.Messages.Count);
                Assert.Equal(new[] { "03 D3 0.00", "07 D7 0.00" }, Rows(app));
            }
        }
    }
}
