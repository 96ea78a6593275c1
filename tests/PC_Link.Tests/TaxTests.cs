/*
 * Tests the tax tab's table tax: adjusting the amount table, the checks that block leaving or
 * sending a bad table, sending and receiving, and deleting. TableTax opens tax 2 as a table tax,
 * Amounts types the grid, and Adjust presses the adjust button and reads the message it shows.
 * Sent reads back tax 2 from the TABLE1.xml that the send writes under the register's COM1 folder.
 * Column 0 of the grid holds the tax and column 1 the amount, and typing an amount fills the tax
 * in the rows below.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EcrDataCtrl;
using EcrDataCtrl.Format.TableData;
using Xunit;

namespace PC_Link.Tests
{
    public class TaxTests
    {
        /// <summary>Opens the tax tab on tax 2 as a table tax with the rate and cycle given.</summary>
        private static App TableTax(string rate, string cycle)
        {
            App app = new App();
            // Index 5 is TaxTab in the tab order asserted by the start-up test.
            app.Get<TabControl>("OperationSelectTabCtrl").SelectedIndex = 5;
            // Item 1 is tax 2, which is why Sent reads tax[1].
            app.Get<ListView>("TaxList").Items[1].Selected = true;
            app.Get<RadioButton>("TaxTableBtn").PerformClick();
            app.Get<TextBox>("TaxRateEdit").Text = rate;
            app.Get<TextBox>("TaxCycleEdit").Text = cycle;
            // Lets the handlers queued by the clicks and text changes run before the test goes on.
            Application.DoEvents();
            return app;
        }

        /// <summary>Types a grid cell as the user does: the cell's checks fill the tax column.</summary>
        private static void Type(DataGridView grid, int column, int row, string text)
        {
            grid.Focus();
            grid.CurrentCell = grid[column, row];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            // Marking the cell dirty before EndEdit commits the text through the grid's own
            // events, so its checks run as if a user had typed.
            grid.NotifyCurrentCellDirty(true);
            grid.EndEdit();
            Application.DoEvents();
        }

        /// <summary>Starts the table with a tax of 0.01 and types the amounts from row 0 down.</summary>
        private static DataGridView Amounts(App app, params string[] amounts)
        {
            DataGridView grid = app.Get<DataGridView>("TaxGrid1");
            Type(grid, 0, 0, "0.01");
            for (int i = 0; i < amounts.Length; i++)
            {
                Type(grid, 1, i, amounts[i]);
            }
            return grid;
        }

        private static void Adjust(App app, string message)
        {
            app.Answer(() => app.Click("TaxAdjustBtn_Click"), App.Press(DialogResult.OK));
            Assert.Contains(message, app.Messages.Last());
        }

        private static TV_Tax_tax Sent(App app)
        {
            EcrError err;
            return ((T_Tax)EcrDataCtrl.EcrDataCtrl.loadXmlTable(Path.Combine(app.Register, "COM1", "TABLE1.xml"), out err).Data).tax[1];
        }

        private static string[] Rows(DataGridView grid, int count)
        {
            // An empty row gives " ", since both values are empty.
            return Enumerable.Range(0, count).Select(r => grid[0, r].Value + " " + grid[1, r].Value).ToArray();
        }

        [Fact]
        public void TaxTableIsAdjustedKeptSentDeletedAndReceived()
        {
            using (App app = TableTax("0.5", "0"))
            {
                DataGridView grid = Amounts(app, "1", "3", "5", "7");
                // Amounts 1, 3, 5 and 7 leave only rows 1.00 and 3.00, and the cycle becomes 2.00.
                Adjust(app, "after the first full cycle were cleared");
                Assert.Equal(new[] { "0.01 1.00", "0.02 3.00", " " }, Rows(grid, 3));
                Assert.Equal("2.00", app.Get<TextBox>("TaxCycleEdit").Text);

                ListView list = app.Get<ListView>("TaxList");
                app.Click("TaxNextBtn_Click");
                Assert.Equal("3", app.Get<Label>("TaxNoBox").Text);
                // The list row for tax 2 holds its number, the rate to four places, and 1.00.
                Assert.Equal(new[] { "2", "0.5000", "1.00" }, list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                app.Click("TaxPrevBtn_Click");
                // Moving away and back keeps the adjusted table.
                Assert.Equal(new[] { "0.01 1.00", "0.02 3.00", " " }, Rows(grid, 3));

                app.Click("TaxSendBtn_Click");
                TV_Tax_tax sent = Sent(app);
                // The values are sent scaled: rate 0.5 becomes 5000, and cycle 2.00 becomes 200.
                Assert.Equal(new uint[] { 5000, 200, 100, 1 }, new uint[] { sent.rate.Value, sent.cycle.Value, sent.lower_tax.Value, sent.initial_tax.Value });
                // Only the start of the pitch string is checked.
                Assert.StartsWith("0200FFFF", sent.pitch.NumberStr);

                app.Answer(() => app.Get<RadioButton>("TaxDeleteBtn").PerformClick(), App.Press(DialogResult.Yes));
                // Deleting, once confirmed with Yes, sets the rate and the amount to zero and
                // empties the grid.
                Assert.Equal(new[] { "0.0000", "0.00" }, new[] { list.Items[1].SubItems[1].Text, list.Items[1].SubItems[2].Text });
                Assert.Equal(" ", Rows(grid, 1)[0]);

                app.Click("TaxNextBtn_Click");
                app.Click("TaxReceiveBtn_Click");
                // Receiving puts back the rate and amount that were sent before the delete.
                Assert.Equal(new[] { "0.5000", "1.00" }, new[] { list.Items[1].SubItems[1].Text, list.Items[1].SubItems[2].Text });
            }
        }

        [Fact]
        public void ATableFailingTheCheckCanNeitherBeLeftNorSent()
        {
            using (App app = TableTax("0.5", "2.00"))
            {
                DataGridView grid = Amounts(app, "1");
                // With cycle 2.00 and a single amount the check fails, and the message is answered
                // with OK.
                app.Answer(() => app.Click("TaxNextBtn_Click"), App.Press(DialogResult.OK));
                Assert.Contains("tax table has an error", app.Messages.Last());
                Type(grid, 1, 1, "101");
                app.Answer(() => app.Click("TaxNextBtn_Click"), App.Press(DialogResult.OK));
                // The table still fails with 101 in row 1, so Next keeps tax 2 open.
                Assert.Equal("2", app.Get<Label>("TaxNoBox").Text);

                app.Click("TaxSendBtn_Click");
                // The failing table is not sent, so tax 2's rate in the file stays 0.
                Assert.Equal(0u, Sent(app).rate.Value);
            }
        }

        [Fact]
        public void AdjustRefusesOtherTypesRatesFallingAmountsAndTablesWithoutACycle()
        {
            using (App app = TableTax("0.3", "0"))
            {
                DataGridView grid = Amounts(app, "1", "3", "2");
                // The messages show the order of the checks. Rate 0.3 is refused first, and 0.5
                // passes as 8 × 0.0625. Then amounts 1, 3, 2 are refused for falling. Then 1, 3,
                // 3.5 is refused for lacking a full cycle. Last comes the tax type.
                Adjust(app, "multiple of 0.0625");
                app.Get<TextBox>("TaxRateEdit").Text = "0.5";
                Adjust(app, "at least the amount above it");
                Type(grid, 1, 2, "3.5");
                Adjust(app, "no complete cycle");
                app.Get<RadioButton>("TaxTaxPerBtn").PerformClick();
                Adjust(app, "table taxes only");
            }
        }
    }
}
