/*
 * Drives the program's clerk tab through its controls and click handlers, then checks what the tab
 * shows and what the program keeps in the FILE m_file_CLERK. Each test starts a fresh App with a
 * clerk file from MakeFile, usually clerks 2 and 9. The checks cover the list rows as "code text",
 * the selected code on ClerkCodeSetBtn and the messages the program raised. Send and receive are
 * tested through FILE81.xml under app.Register: Send writes it, and the tests read it with
 * loadXmlFile2 or replace it with saveXmlFile2 before Receive.
 */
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
    public class ClerkTests
    {
        // Starts the program with clerks of the given codes in the data folder, on the clerk tab.
        private static App Start(params byte[] codes)
        {
            App app = App.StartWith(MakeFile(codes), "CLERK.xml");
            app.Get<TabControl>("OperationSelectTabCtrl").SelectedIndex = 2;
            return app;
        }

        private static FILE MakeFile(params byte[] codes)
        {
            // File number 81 matches FILE81.xml in RegisterPath and the loadXmlFile2(81, ...) call
            // below. One record is made per code, in the order given, so Start(2, 9) yields clerks
            // 2 and 9 named C2 and C9.
            FILE file = EcrDataCtrl.EcrDataCtrl.createEcrFile2(81, (ushort)codes.Length, new byte[] { 1, 4 });
            for (int i = 0; i < codes.Length; i++)
            {
                ((R_ClerkPreset_2)file.Block[0].Record[i]).clerk_code.Value = codes[i];
                ((R_ClerkPreset_2)file.Block[0].Record[i]).clerk_text.name.Value = "C" + codes[i];
            }
            // The first clerk has its auto key off (the box unticked).
            ((R_ClerkPreset_2)file.Block[0].Record[0]).preset.program.auto_key.Value = State.ON;
            return file;
        }

        private static string RegisterPath(App app)
        {
            // Send writes this file, Receive reads it, and deleting the COM1 folder makes both
            // fail.
            return Path.Combine(app.Register, "COM1", "FILE81.xml");
        }

        [Fact]
        public void ClerksAreEditedMovedFoundAddedAndDeleted()
        {
            using (App app = Start(2, 9))
            {
                Button code = app.Get<Button>("ClerkCodeSetBtn");
                Assert.Equal("02", code.Text);
                Assert.False(app.Get<CheckBox>("ClerkAutoKeyEnableChkBox").Checked);
                app.Get<TextBox>("ClerkTextEdit").Text = "ANN";
                app.Get<TextBox>("ClerkPassCodeEdit").Text = "1234";
                // Moving to the next clerk stores the edited text and pass code in record 0 of
                // m_file_CLERK, as the asserts after it show. Its auto key stays ON because the
                // box was never touched.
                app.Click("ClerkCodeNextBtn_Click");
                Assert.Equal("09", code.Text);
                Assert.True(app.Get<CheckBox>("ClerkAutoKeyEnableChkBox").Checked);
                R_ClerkPreset_2 first = (R_ClerkPreset_2)app.Get<FILE>("m_file_CLERK").Block[0].Record[0];
                Assert.Equal("ANN", first.clerk_text.name.Value);
                Assert.Equal(1234, first.preset.secret_code.Value);
                Assert.Equal(State.ON, first.preset.program.auto_key.Value);
                // Going back shows the stored pass code again and the unticked box, so the inverse
                // box mapping holds in both directions.
                app.Click("ClerkCodePrevBtn_Click");
                Assert.Equal("1234", app.Get<TextBox>("ClerkPassCodeEdit").Text);
                Assert.False(app.Get<CheckBox>("ClerkAutoKeyEnableChkBox").Checked);

                // Find: an absent code selects the nearest lower one (9 rather than none above).
                app.Answer(() => app.Click("ClerkCodeSetBtn_Click"), App.Fill("CodeEdit", "20"));
                Assert.Equal("09", code.Text);

                // The new code is inserted in code order, not at the end, with the default text
                // CLERK05, and becomes the selected clerk. Its box is ticked, like that of clerk
                // 9, which was left at OFF.
                app.Answer(() => app.Click("ctxmenu_ClerkNewRecord_Click"), App.Fill("CodeEdit", "5"));
                Assert.Equal(new[] { "02 ANN", "05 CLERK05", "09 C9" }, DeptTests.Rows(app, "ClerkList"));
                Assert.Equal("05", code.Text);
                Assert.True(app.Get<CheckBox>("ClerkAutoKeyEnableChkBox").Checked);

                // Yes answers the confirmation. Afterwards the first row, clerk 02, is selected
                // rather than the neighbour 09.
                app.Answer(() => app.Click("ctxmenu_ClerkDeleteRecord_Click"), App.Press(DialogResult.Yes));
                Assert.Contains("Delete the selected clerk", app.Messages.Single());
                Assert.Equal(new[] { "02 ANN", "09 C9" }, DeptTests.Rows(app, "ClerkList"));
                Assert.Equal("02", code.Text);
            }
        }

        [Fact]
        public void SendPutsTheClerksInTheRegisterAndReceiveShowsWhatItHolds()
        {
            using (App app = Start(2, 9))
            {
                // The pass code is typed but the selection is never moved, so Send must take the
                // value shown on screen. Clerk 9 keeps the default pass code 0.
                app.Get<TextBox>("ClerkPassCodeEdit").Text = "4321";
                app.Click("ClerkSendBtn_Click");
                EcrError err;
                FILE held = EcrDataCtrl.EcrDataCtrl.loadXmlFile2(81, RegisterPath(app), out err);
                Assert.Equal(new[] { "2 4321", "9 0" }, held.Block[0].Record.Cast<R_ClerkPreset_2>()
                    .Select(r => r.clerk_code.Value + " " + r.preset.secret_code.Value));

                // Replacing the register's copy with a single clerk 7 shows that Receive replaces
                // the whole list rather than merging it, and that it selects the first received
                // clerk.
                EcrDataCtrl.EcrDataCtrl.saveXmlFile2(MakeFile(7), RegisterPath(app));
                app.Click("ClerkReceiveBtn_Click");
                Assert.Equal(new[] { "07 C7" }, DeptTests.Rows(app, "ClerkList"));
                Assert.Equal("07", app.Get<Button>("ClerkCodeSetBtn").Text);
            }
        }

        [Fact]
        public void NewClerkCodeAbove25OrAnExistingOneIsRefused()
        {
            using (App app = Start(2, 9))
            {
                // Each refused code adds one message, in the order entered. The final Cancel ends
                // the entry with the list unchanged.
                app.Answer(() => app.Click("ctxmenu_ClerkNewRecord_Click"),
                    App.Fill("CodeEdit", "26"), App.Press(DialogResult.OK),
                    App.Fill("CodeEdit", "9"), App.Press(DialogResult.OK),
                    App.Press(DialogResult.Cancel));
                Assert.Contains("1 to 25", app.Messages[0]);
                Assert.Contains("already registered", app.Messages[1]);
                Assert.Equal(new[] { "02 C2", "09 C9" }, DeptTests.Rows(app, "ClerkList"));
            }
        }

        [Fact]
        public void PassCodeOutOfRangeKeepsTheClerkAndTheTab()
        {
            using (App app = Start(2, 9))
            {
                TextBox pass = app.Get<TextBox>("ClerkPassCodeEdit");
                TabControl tabs = app.Get<TabControl>("OperationSelectTabCtrl");
                pass.Text = "10000";
                try
                {
                    // The validating handler is called directly with the out-of-range text, and OK
                    // answers its one message.
                    app.Answer(() => App.Call(app.Form, "ClerkPassCodeEdit_Validating", pass, new CancelEventArgs()), App.Press(DialogResult.OK));
                    Assert.Contains("0 to 9999", app.Messages.Single());
                    // While the code is invalid, neither picking clerk 09 nor picking tab 0 takes
                    // effect: the selected clerk stays 02 and the clerk tab stays shown.
                    app.Get<ListView>("ClerkList").Items[1].Selected = true;
                    app.Answer(() => tabs.SelectedIndex = 0);
                    Assert.Equal("02", app.Get<Button>("ClerkCodeSetBtn").Text);
                    Assert.Equal(2, tabs.SelectedIndex);
                }
                finally
                {
                    // A valid code is put back even when an assert fails, so the out-of-range text
                    // is not left in the box when the app is disposed.
                    pass.Text = "1";
                }
            }
        }

        [Fact]
        public void RegisterNotConnectedGivesTheCommunicationErrorAndKeepsTheList()
        {
            using (App app = Start(2, 9))
            {
                // Removing the COM1 folder takes away the register's copy, so both Send and
                // Receive fail. Each shows one communication error, answered with OK, and the
                // failed Receive leaves the list as it was.
                Directory.Delete(Path.Combine(app.Register, "COM1"), true);
                app.Answer(() => app.Click("ClerkSendBtn_Click"), App.Press(DialogResult.OK));
                app.Answer(() => app.Click("ClerkReceiveBtn_Click"), App.Press(DialogResult.OK));
                Assert.Equal(2, app.Messages.Count(m => m.Contains("communication error")));
                Assert.Equal(new[] { "02 C2", "09 C9" }, DeptTests.Rows(app, "ClerkList"));
            }
        }
    }
}
