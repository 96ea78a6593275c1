/*
 * Lets the user pick a customer and an account from lists fetched through the qbXML request
 * processor, then posts sales read from one or more folders as sales receipts. On load, the form
 * queries customers and accounts and closes itself if either list cannot be filled. The OK button
 * is enabled only while both combo boxes hold text. Pressing OK walks each folder in turn: its
 * rows are imported into DeptTransList, each row's item name is added as a service item, then one
 * sales receipt carrying every row is sent and an end line is written back to the folder's CSV.
 * The chosen names live in static fields, so a later instance of the form preselects them.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using Interop.QBXMLRP2;
using EcrDataCtrl;
using System.Collections.Generic;
using PC_Link.Properties;
namespace PC_Link
{
    public class ExportSalesForm : Form
    {
        private const string IMPORT_FILE_SRECORD = "SRECORD.REC";
        private const string IMPORT_FILE_DEPTCSV = "DEPTX1.CSV";
        private const string IMPORT_FILE_TRANSCSV = "TRANSX1.CSV";
        /// <summary>
        /// Only this name is used below: it is joined to each folder path to locate the CSV that
        /// receives the end line after a successful send.
        /// </summary>
        private const string IMPORT_FILE_DEPT_TRANSCSV = "DEPTX1_TRANSX1.CSV";

        private System.ComponentModel.IContainer components;
        private ArrayList DeptList = new ArrayList();
        private ArrayList TransList = new ArrayList();
        /// <summary>
        /// Rows of the folder currently being sent, reused for every folder; each element is a
        /// string array whose index 1 is the item name, 2 the quantity and 3 the amount.
        /// </summary>
        private ArrayList DeptTransList = new ArrayList();

        private ComboBox CustomerComboBox;
        private ComboBox AccountComboBox;
        private Button Okbtn;
        private Button CancelBtn;

        /// <summary>
        /// Static, so the last stored names survive closing the form and are preselected by
        /// Form1_Load the next time a form is opened in the same process.
        /// </summary>
        public static string CustomerName = "";
        public static string AccountName = "";
        /// <summary>
        /// Static and shared by every instance; its importSdCardSales call supplies the sales rows
        /// for each folder.
        /// </summary>
        public static EcrDataCtrl.EcrDataCtrl m_ecrDataCtrl = new EcrDataCtrl.EcrDataCtrl();
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        /// <summary>
        /// Folders to export, one sales receipt per folder; the constructor replaces this empty
        /// list with the caller's list object.
        /// </summary>
        public List<string> deptx1_transx1PathList = new List<string>();
        private static char SEP = Path.DirectorySeparatorChar;
        private  XmlNodeList CustomerList;
        private  XmlNodeList AccountList;
        /// <summary>
        /// Sent as the receipt's RefNumber; DeptTransQuickBooksAllPut counts folders from 1,
        /// including folders that had nothing to import.
        /// </summary>
        public int SalesSendCnt;
        /// <summary>
        /// Progress window shown modelessly for the duration of the export in OkBtn_Click.
        /// </summary>
        private Form_msg RunDispDlg = new Form_msg();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides placing controls from resources, this wires the combo box, button and Load
        /// handlers that drive the rest of the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSalesForm));
            this.CustomerComboBox = new System.Windows.Forms.ComboBox();
            this.AccountComboBox = new System.Windows.Forms.ComboBox();
            this.Okbtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CustomerComboBox
            // 
            this.CustomerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CustomerComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.CustomerComboBox, "CustomerComboBox");
            this.CustomerComboBox.Name = "CustomerComboBox";
            this.CustomerComboBox.SelectionChangeCommitted += new System.EventHandler(this.CustomerComboBox_SelectionChangeCommitted);
            this.CustomerComboBox.TextUpdate += new System.EventHandler(this.CustomerComboBox_TextUpdate);
            // 
            // AccountComboBox
            // 
            this.AccountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AccountComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.AccountComboBox, "AccountComboBox");
            this.AccountComboBox.Name = "AccountComboBox";
            this.AccountComboBox.SelectedIndexChanged += new System.EventHandler(this.AccountComboBox_SelectedIndexChanged);
            this.AccountComboBox.TextUpdate += new System.EventHandler(this.AccountComboBox_TextUpdate);
            // 
            // Okbtn
            // 
            resources.ApplyResources(this.Okbtn, "Okbtn");
            this.Okbtn.Name = "Okbtn";
            this.Okbtn.UseVisualStyleBackColor = true;
            this.Okbtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Abort;
            resources.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.UseVisualStyleBackColor = true;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ExportSalesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.Okbtn);
            this.Controls.Add(this.AccountComboBox);
            this.Controls.Add(this.CustomerComboBox);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportSalesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ExportSalesForm(List<string> filepathList)
        {
            //必須
            InitializeComponent();
            // Keeps the caller's list reference rather than a copy, so changes the caller makes
            // before OK is pressed are seen by the export.
            deptx1_transx1PathList = filepathList;
        }

        /// <summary>
        /// Customerをセット
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public string CustomerNameSet(string Name)
        {
            // Writes the static field, so the value also becomes the preselection for any later
            // form instance.
            CustomerName = Name;
            return CustomerName;
        }
        /// <summary>
        /// 支払管理をセット
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        public string AccountNameSet(string Name)
        {
            AccountName = Name;
            return AccountName;
        }
        /// <summary>
        /// Customerを返す
        /// </summary>
        /// <returns></returns>
        public string CustomerNameGet()
        {
            return CustomerName;
        }
        /// <summary>
        /// 支払管理を返す
        /// </summary>
        /// <returns></returns>
        public string AccountNameGet()
        {
            return AccountName;
        }
        /// <summary>
        /// 起動時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            int index = 0;

            // A nonzero result means the request failed or returned no names; the form closes at
            // once rather than showing empty lists.
            if (CustomerListSet() != 0)
            {
                Close();
                return;
            }
            if (AccountListSet() != 0)
            {
                Close();
                return;
            }
            // On a DropDownList combo box, assigning Text selects a matching item if one exists;
            // if the remembered name is not in the fresh list, SelectedIndex stays -1 and the text
            // is cleared so a stale name cannot be sent.
            CustomerComboBox.Text = CustomerName;
            index = CustomerComboBox.SelectedIndex;
            if (index == -1)
            {
                CustomerComboBox.Text = "";
            }
            AccountComboBox.Text = AccountName;
            index = AccountComboBox.SelectedIndex;
            if (index == -1)
            {
                AccountComboBox.Text = "";
            }
            // Example: a remembered customer that is still listed but an account that is not
            // leaves the account box empty, so OK starts disabled.
            if ((CustomerComboBox.Text != "") && (AccountComboBox.Text != ""))
            {
                Okbtn.Enabled = true;
            }
            else
            {
                Okbtn.Enabled = false;
            }
            SalesSendCnt = 1;
        }
        int CustomerListSet()
        {
            string response = "";
            int CustomerListCnt = 0;
            // Cleared first so a repeated call does not duplicate entries.
            CustomerComboBox.Items.Clear();
            response = CustomerGet();

            if (response != null)
            {
                // Every element whose tag is exactly Name anywhere in the response is counted, and
                // their inner texts fill the combo box in document order.
                CustomerListCnt = ReciveAnalyze(response, ref CustomerList);
                if (CustomerListCnt == 0)
                {
                    // Zero names is treated like a failed request, and Form1_Load closes the form.
                    return -1;
                }
                for (int i = 0; i < CustomerListCnt; i++)
                {
                    XmlNode node = CustomerList[i];
                    CustomerComboBox.Items.Add(node.InnerText);
                }
            }
            else
            {
                return -1;
            }
            return 0;
        }
        int AccountListSet()
        {
            string response = "";
            int AccountListCnt = 0;
            AccountComboBox.Items.Clear();
            response = AccountGet();

            if (response != null)
            {
                AccountListCnt = ReciveAnalyze(response, ref AccountList);
                if (AccountListCnt == 0)
                {
                    // Unlike CustomerListSet, an empty account list returns -2; Form1_Load only
                    // tests for nonzero, so both codes close the form.
                    return -2;
                }
                for (int i = 0; i < AccountListCnt; i++)
                {
                    XmlNode node = AccountList[i];
                    AccountComboBox.Items.Add(node.InnerText);
                }
            }
            else
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Customer一覧取得
        /// </summary>
        string CustomerGet()
        {
            // Stays null when Qbxmlpost1 could not reach the request processor; CustomerListSet
            // treats null as failure.
            string response = null;

            //xml雛形作成
            XmlDocument xmlDoc = new XmlDocument();
            //xml宣言生成 ＆ 追加
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0",null, null));
            //xml処理命令生成 ＆ 追加
            xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("qbxml", "version=\"2.0\""));
            //要素 QBXML生成 ＆ 追加
            XmlElement QBXML = xmlDoc.CreateElement("QBXML");
            xmlDoc.AppendChild(QBXML);
            //QBXMLMsgsRqの生成 ＆ 追加
            XmlElement QBXMLMsgsRq = xmlDoc.CreateElement("QBXMLMsgsRq");
            QBXML.AppendChild(QBXMLMsgsRq);
            //onError属性 ＆ 値を設定
            QBXMLMsgsRq.SetAttribute("onError", "stopOnError");
            // CustomerQueryRqの生成 ＆ 追加
            XmlElement CustomerQueryRq = xmlDoc.CreateElement("CustomerQueryRq");
            // No filter elements are added to the query, so the request asks for customers without
            // restriction.
            QBXMLMsgsRq.AppendChild(CustomerQueryRq);
            //requestID属性 ＆ 値を設定
            CustomerQueryRq.SetAttribute("requestID", "2");
            //xml作成 => 文字列に
            string sendxmlstring = xmlDoc.OuterXml;
            //QuickBookヘ送信
            response = Qbxmlpost1(sendxmlstring);
            return response;
        }
        /// <summary>
        /// account一覧取得
        /// </summary>
        string AccountGet()
        {
            // Same request shape as CustomerGet but with an AccountQueryRq; a null result means
            // the connection failed.
            string response = null;
            //xml雛形作成
            XmlDocument xmlDoc = new XmlDocument();
            //xml宣言生成 ＆ 追加
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", null, null));
            //xml処理命令生成 ＆ 追加
            xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("qbxml", "version=\"2.0\""));
            //要素 QBXML生成 ＆ 追加
            XmlElement QBXML = xmlDoc.CreateElement("QBXML");
            xmlDoc.AppendChild(QBXML);
            //QBXMLMsgsRqの生成 ＆ 追加
            XmlElement QBXMLMsgsRq = xmlDoc.CreateElement("QBXMLMsgsRq");
            QBXML.AppendChild(QBXMLMsgsRq);
            //onError属性 ＆ 値を設定
            QBXMLMsgsRq.SetAttribute("onError", "stopOnError");
            // AccountQueryRqの生成 ＆ 追加
            XmlElement AccountQueryRq = xmlDoc.CreateElement("AccountQueryRq");
            QBXMLMsgsRq.AppendChild(AccountQueryRq);
            //requestID属性 ＆ 値を設定
            AccountQueryRq.SetAttribute("requestID", "1");
            //xml作成 => 文字列に
            string sendxmlstring = xmlDoc.OuterXml;
            //QBへ送信
            response = Qbxmlpost1(sendxmlstring);
            return response;
        }

        /// <summary>
        /// DEPTデータをXMLに整形
        /// </summary>
        /// <param name="DeptTranFileName"></param>
        /// <returns></returns>
        int DeptTransQuickBooksPut(string DeptTranFileName)
        {
            //xml雛形作成
            XmlDocument xmlDoc = new XmlDocument();
            //xml作成用　stringbuilder
            StringBuilder stsendxml = new StringBuilder();
            //返信データ
            string response = "";
            //金額不整合
            double totalAmount = 0;

            // Lets the progress window repaint before the per-row requests block the UI thread.
            Application.DoEvents();
            //金額の確認
            for (int ii = 0; ii < DeptTransList.Count; ii++)
            {
                string[] strAry1 = (string[])DeptTransList[ii];
                // Amount is column 3 parsed as a double. Example: rows of 100 and -30 total 70 and
                // proceed; rows of -100 and 30 total -70 and stop before anything is sent.
                totalAmount += double.Parse(strAry1[3]);
            }
            if (totalAmount < 0)
            {
                MessageBox.Show(Resources.ERR_SALES_TOTALAMOUNT_MINUS, "Export Sales Data");
                return 1;
            }
            // Each row's item name is registered as a service item under the chosen account before
            // the receipt refers to it. Only a null response stops the loop; the status inside the
            // response is not examined, so an add the request processor rejects does not halt the
            // export.
            for (int i = 0; i < DeptTransList.Count; i++)
            {
                string[] strAry2 = (string[])DeptTransList[i];
                response = null;
                response = DeptTransItemSavePut(strAry2[1], AccountComboBox.Text);
                if (response == null)
                {
                    return 1;
                }
            }

            Application.DoEvents();
            //DEPTデータ変換処理
            response = DeptTransScaleSavePut(CustomerComboBox.Text, DeptTransList);
            if (response != null)
            {
                try
                {
                    string sMsg = null;
                    // SalesReciveAnalyze sits inside the try, so an unparsable response or a
                    // missing SalesReceiptAddRs element surfaces as the generic Failed in export
                    // message instead of escaping.
                    if (!SalesReciveAnalyze(response, out sMsg, "SalesReceiptAddRs"))
                    {
                        MessageBox.Show("Failed in export(" + sMsg + ")", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return 1;
                    }
                    else
                    {
                        //end行を追加
                        StreamWriter srfile = new StreamWriter(DeptTranFileName, false, Encoding.GetEncoding("shift-jis"));
                        DateTime NowTime = DateTime.Now;
                        string stNowtim = NowTime.ToString("MM_dd_yyyy HH:mm");
                        string sendendLine = "";
                        // The writer was opened with append false, so the CSV's contents are
                        // replaced by this one line: end, an empty field, the timestamp in
                        // MM_dd_yyyy HH:mm form and a trailing empty field, written as Shift-JIS.
                        sendendLine = "end" + ",," + stNowtim + ",";

                        srfile.WriteLine(sendendLine);
                        srfile.Close();
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Failed in export", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return 1;
                }
            }
            else
            {
                // A null receipt response means the connection failed, and Qbxmlpost1 has already
                // shown its message.
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Returns 0 only when every folder either sent successfully or had nothing to import; the
        /// first failing folder's code is returned and later folders are not attempted, while
        /// nothing here undoes folders already sent.
        /// </summary>
        int DeptTransQuickBooksAllPut(List<string> FileList)
        {
            //戻り値
            int rt = -1;
            //タイトル用の物販No.
            SalesSendCnt = 1;
            for (int i = 0; i < FileList.Count; i++)
            {
                // The folder path gets a trailing separator before import; DeptTransList is passed
                // by ref, and whatever the call leaves there is what the next step sends.
                rt = m_ecrDataCtrl.importSdCardSales(FileList[i] + SEP, ref DeptTransList);
                // Import result 0 sends the folder, 1 means no data and skips it, anything else
                // aborts. Example: with three folders where the second has no data, receipts get
                // RefNumber 1 and 3.
                if (rt == 0)
                {
                    rt = DeptTransQuickBooksPut(FileList[i] + SEP + ExportSalesForm.IMPORT_FILE_DEPT_TRANSCSV);
                    if (rt != 0)
                    {
                        return rt;
                    }
                }
                else if (rt == 1)
                {
                    //インポート対象データなしの場合は何もしない
                }
                else
                {
                    //エラー
                    return rt;
                }
                //次のタイトル用の物販No.
                SalesSendCnt += 1;
            }

            return 0;
        }

        /// <summary>	
        /// 対象ファイルを移動情報削除
        /// </summary>	
        public static void DeleteFile(string stFilePath)
        {
            // A missing file is a no-op. A read-only file has its attributes reset to Normal,
            // which clears every other attribute too, so Delete can proceed. Any exception is
            // swallowed, so callers cannot tell whether the file was removed.
            FileInfo limitFile = new FileInfo(stFilePath);
            try
            {
                if (limitFile.Exists)
                {
                    if ((limitFile.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        limitFile.Attributes = FileAttributes.Normal;
                    }
                    limitFile.Delete();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// QuickBooksのコネクションチェックも兼ねる
        /// </summary>
        /// <param name="xmlStream"></param>
        /// <returns></returns>
        string Qbxmlpost1(string xmlStream)
        {
            // Each call opens its own connection and session and closes both before returning, so
            // no connection state is shared between requests.
            RequestProcessor2 rp = null;
            string ticket = null;
            string response = null;

            Application.DoEvents();

            try
            {
                rp = new RequestProcessor2();
                rp.OpenConnection("", Application.ProductName);
                // An empty file name with qbFileOpenDoNotCare uses whichever company file is
                // currently open.
                ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                response = rp.ProcessRequest(ticket, xmlStream);
            }
            catch
            {
                // Any failure in opening, starting the session or processing lands here; response
                // is still null because ProcessRequest is its only assignment, and callers treat
                // null as failure.
                string strmsg = "QuickBooks(R) is not running. Please start QuickBooks(R).";
                string stExportTitle = "Export Sales Data";
                string TradeMarkMsg_en = "\n\nQuickBooks(R) is a registered trademark and service mark of intuit Inc. in the United States and other countries.";
                string strMessage = strmsg + TradeMarkMsg_en;
                MessageBox.Show(strMessage, stExportTitle);
                return response;
            }
            finally
            {
                // The finally block runs even after the catch's return. The session is ended only
                // if it was started, and the connection is closed whenever the processor object
                // exists.
                if (ticket != null)
                {
                    rp.EndSession(ticket);
                }
                if (rp != null)
                {
                    rp.CloseConnection();
                }
            }

            Application.DoEvents();

            return response;
        }
        int ReciveAnalyze(string response, ref XmlNodeList qbXMLMsgsRsNodeList)
        {
            int cnt = 0;
            XmlDocument responsexmlDoc = new XmlDocument();
            responsexmlDoc.LoadXml(response);

            // Matches Name tags anywhere in the response, not only direct children of the query
            // result, and returns their count; a response that is not well-formed XML throws from
            // LoadXml.
            qbXMLMsgsRsNodeList = responsexmlDoc.GetElementsByTagName("Name");
            int Count = qbXMLMsgsRsNodeList.Count;
            cnt = Count;
            return cnt;
        }
        bool SalesReciveAnalyze(string response, out string sErmsg, string ReqMsg)
        {
            string statCode = "";
            sErmsg = "";
            XmlDocument responsexmlDoc = new XmlDocument();
            responsexmlDoc.LoadXml(response);

            XmlNodeList qbXMLMsgsRsNodeList = responsexmlDoc.GetElementsByTagName(ReqMsg);
            // Takes the first element with the given tag; if none exists, the cast yields null and
            // GetAttribute throws, which DeptTransQuickBooksPut catches.
            XmlElement qbXMLMsgsRsElement = (XmlElement)qbXMLMsgsRsNodeList.Item(0);

            // ステータスコード
            statCode = qbXMLMsgsRsElement.GetAttribute("statusCode");
            // Status code 0 is success; any other value returns false along with the status
            // message.
            if (statCode != "0")
            {
                sErmsg = qbXMLMsgsRsElement.GetAttribute("statusMessage");
                return false;
            }
            return true;
        }

        /// <summary>
        /// QuickBooksへ物販のタイトルを登録する処理
        /// </summary>
        /// <returns></returns>
        string DeptTransItemSavePut(string Item, string AccountName)
        {
            string response = null;

            //xml雛形作成
            XmlDocument xmlDoc = new XmlDocument();
            //xml宣言生成 ＆ 追加
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", null, null));
            //xml処理命令生成 ＆ 追加
            xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("qbxml", "version=\"2.0\""));
            //要素 QBXML生成 ＆ 追加
            XmlElement QBXML = xmlDoc.CreateElement("QBXML");
            xmlDoc.AppendChild(QBXML);
            //QBXMLMsgsRqの生成 ＆ 追加
            XmlElement QBXMLMsgsRq = xmlDoc.CreateElement("QBXMLMsgsRq");
            QBXML.AppendChild(QBXMLMsgsRq);
            //onError属性 ＆ 値を設定
            QBXMLMsgsRq.SetAttribute("onError", "stopOnError");
            // ItemServiceAddRqの生成 ＆ 追加
            XmlElement ItemServiceAddRq = xmlDoc.CreateElement("ItemServiceAddRq");
            QBXMLMsgsRq.AppendChild(ItemServiceAddRq);
            //requestID属性 ＆ 値を設定
            ItemServiceAddRq.SetAttribute("requestID", "2");
            // ItemServiceAddの生成 ＆ 追加
            XmlElement ItemServiceAdd = xmlDoc.CreateElement("ItemServiceAdd");
            ItemServiceAddRq.AppendChild(ItemServiceAdd);

            // Name ＆ DEPT名付与
            XmlNode Name1 = ItemServiceAdd.AppendChild(xmlDoc.CreateElement("Name"));
            // Item becomes the service item's name; the same string is later used as the ItemRef
            // FullName on the receipt line, so the two must match.
            Name1.InnerText = Item;
            // SalesOrPurchaseの生成 ＆ 追加
            XmlElement SalesOrPurchase = xmlDoc.CreateElement("SalesOrPurchase");
            ItemServiceAdd.AppendChild(SalesOrPurchase);
            // AccountRefの生成 ＆ 追加
            XmlElement AccountRef = xmlDoc.CreateElement("AccountRef");
            SalesOrPurchase.AppendChild(AccountRef);

            // FullName ＆ DEPT情報付与
            XmlNode Fullname = AccountRef.AppendChild(xmlDoc.CreateElement("FullName"));
            // Links the item to the account chosen in AccountComboBox.
            Fullname.InnerText = AccountName;
            //送信文字列作成
            string sendxmlstring = xmlDoc.OuterXml;
            //QBへ送信
            response = Qbxmlpost1(sendxmlstring);
            return response;
        }

        /// <summary>
        /// QuickBooksへDEPTデータをXML整形   
        /// </summary>
        /// <param name="CustomerName">カスタマー名</param>
        /// <param name="DataAryList">DEPTリスト</param>
        /// <returns></returns>
        string DeptTransScaleSavePut(string CustomerName, ArrayList DataAryList)
        {
            string response = null;

            //xml雛形作成
            XmlDocument xmlDoc = new XmlDocument();
            //xml宣言生成 ＆ 追加
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", null, null));
            //xml処理命令生成 ＆ 追加
            xmlDoc.AppendChild(xmlDoc.CreateProcessingInstruction("qbxml", "version=\"2.0\""));
            //要素 QBXML生成 ＆ 追加
            XmlElement QBXML = xmlDoc.CreateElement("QBXML");
            xmlDoc.AppendChild(QBXML);
            //QBXMLMsgsRqの生成 ＆ 追加
            XmlElement QBXMLMsgsRq = xmlDoc.CreateElement("QBXMLMsgsRq");
            QBXML.AppendChild(QBXMLMsgsRq);
            //onError属性 ＆ 値を設定
            QBXMLMsgsRq.SetAttribute("onError", "stopOnError");
            // ServiceAddRqの生成 ＆ 追加
            XmlElement ServiceAddRq = xmlDoc.CreateElement("SalesReceiptAddRq");
            QBXMLMsgsRq.AppendChild(ServiceAddRq);
            //requestID属性 ＆ 値を設定
            ServiceAddRq.SetAttribute("requestID", "695");

            // ServiceAddの生成 ＆ 追加
            XmlElement ServiceAdd = xmlDoc.CreateElement("SalesReceiptAdd");
            ServiceAddRq.AppendChild(ServiceAdd);
            //defMacro属性 ＆ 値を設定
            ServiceAdd.SetAttribute("defMacro", "TxnID:1234");

            // CustomerRefの生成 ＆ 追加
            XmlElement CustomerRef = xmlDoc.CreateElement("CustomerRef");
            ServiceAdd.AppendChild(CustomerRef);
            // FullName ＆ カスタマー情報付与
            XmlNode CFullname = CustomerRef.AppendChild(xmlDoc.CreateElement("FullName"));
            // The customer is the text of CustomerComboBox.
            CFullname.InnerText = CustomerName;

            //refnumの登録
            XmlNode XMLREF_NUM = ServiceAdd.AppendChild(xmlDoc.CreateElement("RefNumber"));
            // Folder counter from DeptTransQuickBooksAllPut; for example, the third folder gets
            // RefNumber 3.
            XMLREF_NUM.InnerText = SalesSendCnt.ToString();

            // DEPTデータを追加
            for (int i = 0; i < DataAryList.Count; i++)
            {
                // Columns 1, 2 and 3 become ItemRef FullName, Quantity and Amount, copied as text
                // without reformatting.
                string[] strAry = (string[])DataAryList[i];

                XmlElement SalesReceiptLine = xmlDoc.CreateElement("SalesReceiptLineAdd");
                ServiceAdd.AppendChild(SalesReceiptLine);

                XmlElement ItemRef = xmlDoc.CreateElement("ItemRef");
                SalesReceiptLine.AppendChild(ItemRef);

                XmlNode ItemRefFullname = ItemRef.AppendChild(xmlDoc.CreateElement("FullName"));
                ItemRefFullname.InnerText = strAry[1];

                XmlNode Quantity = SalesReceiptLine.AppendChild(xmlDoc.CreateElement("Quantity"));
                Quantity.InnerText = strAry[2];

                XmlNode Amount = SalesReceiptLine.AppendChild(xmlDoc.CreateElement("Amount"));
                Amount.InnerText = strAry[3];
            }

            //送信文字列作成
            string sendxmlstring = xmlDoc.OuterXml;
            //QuickBooksへ送信
            response = Qbxmlpost1(sendxmlstring);

            return response;
        }

        /// <summary>
        /// 変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomerComboBox_TextUpdate(object sender, EventArgs e)
        {
            // Besides toggling OK, this copies both texts into the static names whenever both are
            // non-empty.
            if ((CustomerComboBox.Text != "") && (AccountComboBox.Text != ""))
            {
                Okbtn.Enabled = true;
                //文字列を格納
                CustomerName = CustomerComboBox.Text;
                AccountName = AccountComboBox.Text;
            }
            else
            {
                Okbtn.Enabled = false;
            }
        }
        private void AccountComboBox_TextUpdate(object sender, EventArgs e)
        {
            // Mirrors CustomerComboBox_TextUpdate, so an edit in either box re-evaluates both.
            if ((CustomerComboBox.Text != "") && (AccountComboBox.Text != ""))
            {
                Okbtn.Enabled = true;
                //文字列を格納
                CustomerName = CustomerComboBox.Text;
                AccountName = AccountComboBox.Text;
            }
            else
            {
                Okbtn.Enabled = false;
            }
        }
        /// <summary>
        /// 確定ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkBtn_Click(object sender, EventArgs e)
        {
            // Inputs are disabled while the export runs on the UI thread, so the user cannot
            // change the selection or start a second export midway.
            RunDispDlg.Show(this);
            Okbtn.Enabled = false;
            CancelBtn.Enabled = false;
            CustomerComboBox.Enabled = false;
            AccountComboBox.Enabled = false;
            int Rt = DeptTransQuickBooksAllPut(deptx1_transx1PathList);
            RunDispDlg.Close();
            Okbtn.Enabled = true;
            CancelBtn.Enabled = true;
            CustomerComboBox.Enabled = true;
            AccountComboBox.Enabled = true;

            if (Rt == 0)
            {
                // Names are remembered here only after every folder succeeded.
                CustomerName = CustomerComboBox.Text;
                AccountName = AccountComboBox.Text;
                MessageBox.Show("Complete", "QuickBooks response");
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // Any failure closes the dialog with Abort.
                DialogResult = DialogResult.Abort;
                Close();
            }
        }
        private void CustomerComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Only toggles OK; unlike the TextUpdate handlers, it does not store the names, which
            // OkBtn_Click does on success.
            if ((CustomerComboBox.Text != "") && (AccountComboBox.Text != ""))
            {
                Okbtn.Enabled = true;
            }
            else
            {
                Okbtn.Enabled = false;
            }
        }
        private void AccountComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((CustomerComboBox.Text != "") && (AccountComboBox.Text != ""))
            {
                Okbtn.Enabled = true;
            }
            else
            {
                Okbtn.Enabled = false;
            }
        }
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // Closes without exporting; the static names keep whatever values were last stored.
            DialogResult = DialogResult.Cancel;
            Close();
        }

    }
}
