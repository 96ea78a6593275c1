/*
 * Posts sales folders found under SALES on drive E as QuickBooks sales receipts in the company
 * file at app.Company. Sales writes a folder's DEPTX1.CSV and, when given, the DEPTX1_TRANSX1.CSV
 * that marks it as posted. PostSales picks the SALES folder and confirms, then lets Post fill in
 * ExportSalesForm. It presses OK on the closing message and checks that message's text.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace PC_Link.Tests
{
    public class SalesTests
    {
        private static string Sales(App app, string folder, string deptCsv, string posted = null)
        {
            string path = Path.Combine(app.Sd, "E", "SALES", folder);
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, "DEPTX1.CSV"), deptCsv);
            if (posted != null)
            {
                // Only a folder given posted text gets DEPTX1_TRANSX1.CSV; a successful post
                // leaves the same file starting with "end".
                File.WriteAllText(Path.Combine(path, "DEPTX1_TRANSX1.CSV"), posted);
            }
            return path;
        }

        /// <summary>
        /// Answers ExportSalesForm once its Load has listed the customers (Mono raises Load after
        /// the window shows): picks the customer and the account, runs before, presses OK.
        /// </summary>
        private static Action<Form> Post(Action before = null)
        {
            return f =>
            {
                // The timer polls every 30 ms until the customer list is filled, then disposes
                // itself so the selections and the OK click run once.
                Timer loaded = new Timer { Interval = 30 };
                loaded.Tick += (s, e) =>
                {
                    ComboBox customers = App.Get<ComboBox>(f, "CustomerComboBox");
                    if (customers.Items.Count == 0)
                    {
                        return;
                    }
                    loaded.Dispose();
                    customers.SelectedItem = "Cash Customer";
                    App.Get<ComboBox>(f, "AccountComboBox").SelectedItem = "Sales Income";
                    before?.Invoke();
                    // The click is queued with BeginInvoke so that it runs after this Tick handler
                    // has returned.
                    f.BeginInvoke(new Action(App.Get<Button>(f, "Okbtn").PerformClick));
                };
                loaded.Start();
            };
        }

        private static void PostSales(App app, Action<Form> post, string message, string handler = "QuickBooksBtn_Click")
        {
            app.Answer(() => app.Click(handler), SdCardTests.Pick("SALES", "OkBtn"),
                App.Press(DialogResult.Yes), post, App.Press(DialogResult.OK));
            // The last message is passed as the failure text so that an unexpected result shows
            // what was said.
            Assert.True(app.Messages.Last().Contains(message), app.Messages.Last());
        }

        [Fact]
        public void EachNewSalesFolderBecomesOneReceipt_APostedFolderIsSkipped()
        {
            using (App app = new App())
            {
                // D1 is already posted and is skipped, so only D2 becomes a receipt, numbered 2,
                // with one line per CSV row.
                Sales(app, "D1", "1,MILK,1,1.50\n", "end,,01_02_2024 10:00,\n");
                string d2 = Sales(app, "D2", "1,BREAD,2,3.00\n2,CAKE,1,4.25\n");

                PostSales(app, Post(), "Complete");

                XElement receipt = XDocument.Load(app.Company).Root.Elements("SalesReceipt").Single();
                Assert.Equal("Cash Customer", (string)receipt.Attribute("Customer"));
                Assert.Equal("2", (string)receipt.Attribute("RefNumber"));
                Assert.Equal(new[] { "BREAD 2 3.00", "CAKE 1 4.25" },
                    receipt.Elements("Line").Select(l => l.Attribute("Item").Value + " " + l.Attribute("Quantity").Value + " " + l.Attribute("Amount").Value));
                // A successful post marks D2 with a DEPTX1_TRANSX1.CSV starting "end", which keeps
                // it from being posted again.
                Assert.StartsWith("end", File.ReadAllText(Path.Combine(d2, "DEPTX1_TRANSX1.CSV")));

                // Get from SD on the Sales tab posts the new folder in the same way.
                Sales(app, "D3", "1,MILK,1,1.50\n");
                app.Get<TabControl>("OperationSelectTabCtrl").SelectedIndex = 6;
                PostSales(app, Post(), "Complete", "Import_Btn_Click");
                // Only D3 is added, numbered 3, beside the earlier 2.
                Assert.Equal(new[] { "2", "3" }, XDocument.Load(app.Company).Root.Elements("SalesReceipt").Select(r => (string)r.Attribute("RefNumber")));
            }
        }

        [Fact]
        public void AReceiptForACustomerUnknownToQuickBooksFails()
        {
            using (App app = new App())
            {
                string d1 = Sales(app, "D1", "1,BREAD,2,3.00\n");

                // The customer is removed from the company after the dialog listed it.
                PostSales(app, Post(() =>
                {
                    XDocument company = XDocument.Load(app.Company);
                    company.Root.Elements("Customer").Where(c => (string)c.Attribute("Name") == "Cash Customer").Remove();
                    company.Save(app.Company);
                }), "Failed in export(There is an invalid reference to QuickBooks Customer \"Cash Customer\"");

                // On failure no receipt is written and D1 gets no posted file, so it stays
                // unposted.
                Assert.Empty(XDocument.Load(app.Company).Root.Elements("SalesReceipt"));
                Assert.False(File.Exists(Path.Combine(d1, "DEPTX1_TRANSX1.CSV")));
            }
        }
    }
}
