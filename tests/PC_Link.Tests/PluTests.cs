/*
 * Drives the PLU tab the way DeptTests drives the department tab, starting from a PLU.xml of kind
 * 0x11 that MakeFile builds and switching to tab 1 first. Tests edit, move, find, add and delete
 * PLUs and check the code dialog and field validation. They also send to and receive from
 * FILE17.xml under the register's COM1 folder, which Held reads back. Codes show as five digits,
 * so 42 becomes "00042".
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EcrDataCtrl;
using EcrDataCtrl.Format;
using EcrDataCtrl.Format.FileData;
using Xunit;

namespace PC_Link.Tests
{
    public class PluTests
    {
        // Starts the program with PLUs of the given codes in the data folder, on the PLU tab.
        private static App Start(params ulong[] codes)
        {
            App app = App.StartWith(MakeFile(codes), "PLU.xml");
            app.Get<TabControl>("OperationSelectTabCtrl").SelectedIndex = 1;
            return app;
        }

        /// <summary>
        /// Every record gets dept_no 1 besides its code and a "P" name, so 500 becomes "P500"; the
        /// byte array goes to createEcrFile2 as in DeptTests.
        /// </summary>
        private static FILE MakeFile(params ulong[] codes)
        {
            FILE file = EcrDataCtrl.EcrDataCtrl.createEcrFile2(0x11, (ushort)codes.Length, new byte[] { 1, 3, 4 });
            for (int i = 0; i < codes.Length; i++)
            {
                ((R_PluEan_2)file.Block[0].Record[i]).plu_code.Value = codes[i];
                ((R_PluEan_2)file.Block[0].Record[i]).text.name.Value = "P" + codes[i];
                ((R_PluEan_2)file.Block[0].Record[i]).preset.dept_no.Value = 1;
            }
            return file;
        }

        private static string RegisterPath(App app)
        {
            // 0x11 is 17, hence FILE17.xml.
            return Path.Combine(app.Register, "COM1", "FILE17.xml");
        }

        private static string[] Held(App app)
        {
            EcrError err;
            FILE held = EcrDataCtrl.EcrDataCtrl.loadXmlFile2(0x11, RegisterPath(app), out err);
            // Lists the register's records as code and name with no padding, such as "42 APPLE",
            // unlike the padded list rows.
            return held.Block[0].Record.Cast<R_PluEan_2>().Select(r => r.plu_code.Value + " " + r.text.name.Value).ToArray();
        }

        [Fact]
        public void PlusAreEditedMovedFoundAddedAndDeleted()
        {
            using (App app = Start(42, 500, 99999))
            {
                Button code = app.Get<Button>("PluEanCodeSetBtn");
                Assert.Equal("00042", code.Text);
                app.Get<TextBox>("PluEanTextEdit").Text = "APPLE";
                app.Get<TextBox>("PluEanPrice1Edit").Text = "2.5";
                app.Get<TextBox>("PluEanDeptNoEdit").Text = "3";
                // Moving to the next code commits the edits: "2.5" is kept as 250 hundredths and
                // the department number as 3.
                app.Click("PluEanCodeNextBtn_Click");
                Assert.Equal("00500", code.Text);
                R_PluEan_2 first = (R_PluEan_2)app.Get<FILE>("m_file_PLUEAN").Block[0].Record[0];
                Assert.Equal("APPLE", first.text.name.Value);
                Assert.Equal(250u, first.price.price.Value);
                Assert.Equal(3, first.preset.dept_no.Value);
                app.Click("PluEanCodePrevBtn_Click");
                Assert.Equal("APPLE", app.Get<TextBox>("PluEanTextEdit").Text);

                // Find: an absent code selects the nearest lower one (500 rather than 99999).
                app.Answer(() => app.Click("PluEanCodeSetBtn_Click"), App.Fill("CodeEdit", "99000"));
                Assert.Equal("00500", code.Text);

                // Code 100 lands between 42 and 500 with the default name "PLU00100", a zero price
                // and the AmountET preset box ticked.
                app.Answer(() => app.Click("ctxmenu_PluEanNewRecord_Click"), App.Fill("CodeEdit", "100"));
                Assert.Equal(new[] { "00042 APPLE 2.50", "00100 PLU00100 0.00", "00500 P500 0.00", "99999 P99999 0.00" }, DeptTests.Rows(app, "PluEanList"));
                Assert.Equal("00100", code.Text);
                Assert.True(app.Get<CheckBox>("PluEanAmountETPresetChkBox").Checked);

                // The main menu's Delete asks once; deleting 00100 leaves three records and shows
                // 00042, the row before it.
                app.Answer(() => app.Click("menu_DeleteRecord_Click"), App.Press(DialogResult.Yes));
                Assert.Contains("Delete the selected PLU?", app.Messages.Single());
                Assert.Equal(new[] { "00042 APPLE 2.50", "00500 P500 0.00", "99999 P99999 0.00" }, DeptTests.Rows(app, "PluEanList"));
                Assert.Equal(3, app.Get<FILE>("m_file_PLUEAN").Block[0].Record.Length);
                Assert.Equal("00042", code.Text);
            }
        }

        [Fact]
        public void CodeDialogRefusesACodeAbove99999OrAnExistingOne()
        {
            using (App app = Start(42, 500))
            {
                // Refusals come in the order entered: 100000 breaks the 1 to 99999 range, 500 is
                // already registered, and Cancel leaves the list as seeded.
                app.Answer(() => app.Click("ctxmenu_PluEanNewRecord_Click"),
                    App.Fill("CodeEdit", "100000"), App.Press(DialogResult.OK),
                    App.Fill("CodeEdit", "500"), App.Press(DialogResult.OK),
                    App.Press(DialogResult.Cancel));
                Assert.Contains("1 to 99999", app.Messages[0]);
                Assert.Contains("already registered", app.Messages[1]);
                Assert.Equal(new[] { "00042 P42 0.00", "00500 P500 0.00" }, DeptTests.Rows(app, "PluEanList"));
            }
        }

        [Fact]
        public void DeptNoOutOfRangeKeepsThePluAndTheTab()
        {
            using (App app = Start(42, 500))
            {
                TextBox deptNo = app.Get<TextBox>("PluEanDeptNoEdit");
                TabControl tabs = app.Get<TabControl>("OperationSelectTabCtrl");
                deptNo.Text = "0";
                try
                {
                    // Department number 0 is outside 1 to 99; while it stands, picking row 1 and
                    // switching to tab 0 are refused, so 00042 and tab 1 stay.
                    app.Answer(() => App.Call(app.Form, "PluEanDeptNoEdit_Validating", deptNo, new CancelEventArgs()), App.Press(DialogResult.OK));
                    Assert.Contains("1 to 99", app.Messages.Single());
                    app.Get<ListView>("PluEanList").Items[1].Selected = true;
                    app.Answer(() => tabs.SelectedIndex = 0);
                    Assert.Equal("00042", app.Get<Button>("PluEanCodeSetBtn").Text);
                    Assert.Equal(1, tabs.SelectedIndex);
                }
                finally
                {
                    // Reset to an in-range number before disposal, as DeptTests does for the
                    // price.
                    deptNo.Text = "5";
                }
            }
        }

        [Fact]
        public void SendAllSendSelectedAndReceive()
        {
            using (App app = Start(42, 500))
            {
                app.Get<TextBox>("PluEanTextEdit").Text = "APPLE";
                // The send button writes every PLU, including the pending APPLE edit of the shown
                // one.
                app.Click("PluEanSendBtn_Click");
                Assert.Equal(new[] { "42 APPLE", "500 P500" }, Held(app));

                File.Delete(RegisterPath(app));
                app.Click("PluEanCodeNextBtn_Click");
                app.Get<TextBox>("PluEanTextEdit").Text = "PEAR";
                // With the register file removed, the context-menu send writes only the selected
                // PLU, 500, with its PEAR edit.
                app.Click("ctxmenu_PluEanSend_Click");
                Assert.Equal(new[] { "500 PEAR" }, Held(app));

                EcrDataCtrl.EcrDataCtrl.saveXmlFile2(MakeFile(7, 88888), RegisterPath(app));
                // Receiving replaces the list with codes 7 and 88888, shows 00007 and saves both
                // records into PLU.xml.
                app.Click("PluEanReceiveBtn_Click");
                Assert.Equal(new[] { "00007 P7 0.00", "88888 P88888 0.00" }, DeptTests.Rows(app, "PluEanList"));
                Assert.Equal("00007", app.Get<Button>("PluEanCodeSetBtn").Text);
                EcrError err;
                Assert.Equal(2, EcrDataCtrl.EcrDataCtrl.loadXmlFile2(0x11, Path.Combine(app.Data, "PLU.xml"), out err).Block[0].Record.Length);
            }
        }

        [Fact]
        public void RegisterNotConnectedGivesTheCommunicationErrorAndKeepsTheList()
        {
            using (App app = Start(42, 500))
            {
                Directory.Delete(Path.Combine(app.Register, "COM1"), true);
                app.Answer(() => app.Click("PluEanSendBtn_Click"), App.Press(DialogResult.OK));
                app.Answer(() => app.Click("ctxmenu_PluEanSend_Click"), App.Press(DialogResult.OK));
                app.Answer(() => app.Click("PluEanReceiveBtn_Click"), App.Press(DialogResult.OK));
                // Counts only communication errors: one each for send-all, send-selected and
                // receive.
                Assert.Equal(3, app.Messages.Count(m => m.Contains("communication error")));
                Assert.Equal(new[] { "00042 P42 0.00", "00500 P500 0.00" }, DeptTests.Rows(app, "PluEanList"));
            }
        }
    }
}
