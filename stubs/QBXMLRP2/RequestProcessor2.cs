// Stand-in for QuickBooks' qbXML request processor (QBXMLRP2 interop). It answers from a company
// file, an XML file named by the environment variable PC_LINK_QB_COMPANY, such as SampleCompany.xml:
// <Company> with <Customer Name=""/>, <Account Name=""/>, <ItemService Name="" Account=""/> and
// <SalesReceipt Customer="" RefNumber=""><Line Item="" Quantity="" Amount=""/></SalesReceipt>.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace Interop.QBXMLRP2
{
    public enum QBFileMode
    {
        /// <summary>
        /// The stub declares only this mode. The SDK's QBFileMode also has single-user and
        /// multi-user modes.
        /// </summary>
        qbFileOpenDoNotCare
    }

    public class RequestProcessor2
    {
        private string m_companyFile;

        /// <summary>
        /// appID and appName are ignored here; the SDK passes them to QuickBooks to identify the
        /// application. The stub only needs PC_LINK_QB_COMPANY to name an existing file and
        /// otherwise throws the COMException.
        /// </summary>
        public void OpenConnection(string appID, string appName)
        {
            string file = Environment.GetEnvironmentVariable("PC_LINK_QB_COMPANY");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                throw new COMException("Could not start QuickBooks.");
            }
            m_companyFile = file;
        }

        /// <summary>
        /// Both arguments are ignored and no company file is opened here: the stub returns a fresh
        /// GUID as the ticket. The SDK opens the named company file in the given mode.
        /// </summary>
        public string BeginSession(string qbFileName, QBFileMode reqFileMode)
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Does nothing in this stub, and ProcessRequest never reads its ticket, so requests are
        /// still answered after EndSession. The SDK ends the session instead.
        /// </summary>
        public void EndSession(string ticket)
        {
        }

        public void CloseConnection()
        {
            m_companyFile = null;
        }

        /// <summary>
        /// Answers each request in QBXMLMsgsRq with its ...Rs element; the company file is saved
        /// when an add succeeded.
        /// </summary>
        public string ProcessRequest(string ticket, string inputRequest)
        {
            // The stub answers only four request kinds; every other one gets an error status, and
            // the onError attribute of QBXMLMsgsRq is not read. The SDK accepts many more kinds of
            // request.
            XmlDocument company = new XmlDocument();
            company.Load(m_companyFile);
            XmlDocument request = new XmlDocument();
            request.LoadXml(inputRequest);
            XmlDocument response = new XmlDocument();
            response.AppendChild(response.CreateXmlDeclaration("1.0", null, null));
            XmlElement msgsRs = (XmlElement)response.AppendChild(response.CreateElement("QBXML"))
                .AppendChild(response.CreateElement("QBXMLMsgsRs"));
            bool changed = false;

            foreach (XmlElement rq in request.SelectNodes("/QBXML/QBXMLMsgsRq/*"))
            {
                XmlElement rs = response.CreateElement(rq.Name.Substring(0, rq.Name.Length - 2) + "Rs");
                rs.SetAttribute("requestID", rq.GetAttribute("requestID"));
                string error = null;
                switch (rq.Name)
                {
                    case "CustomerQueryRq":
                        AddNames(rs, company, "Customer");
                        break;
                    case "AccountQueryRq":
                        AddNames(rs, company, "Account");
                        break;
                    case "ItemServiceAddRq":
                        string item = rq.SelectSingleNode("ItemServiceAdd/Name").InnerText;
                        if (Find(company, "ItemService", item))
                        {
                            error = "The name \"" + item + "\" of the list element is already in use.";
                            break;
                        }
                        XmlElement service = AddElement(company.DocumentElement, "ItemService");
                        service.SetAttribute("Name", item);
                        service.SetAttribute("Account", rq.SelectSingleNode("ItemServiceAdd/SalesOrPurchase/AccountRef/FullName").InnerText);
                        changed = true;
                        break;
                    case "SalesReceiptAddRq":
                        error = AddSalesReceipt(company, (XmlElement)rq.SelectSingleNode("SalesReceiptAdd"));
                        changed |= error == null;
                        break;
                    default:
                        error = "The request " + rq.Name + " is not supported.";
                        break;
                }
                rs.SetAttribute("statusCode", error == null ? "0" : "3140");
                rs.SetAttribute("statusSeverity", error == null ? "Info" : "Error");
                rs.SetAttribute("statusMessage", error ?? "Status OK");
                msgsRs.AppendChild(rs);
            }
            if (changed)
            {
                company.Save(m_companyFile);
            }
            return response.OuterXml;
        }

        private static string AddSalesReceipt(XmlDocument company, XmlElement add)
        {
            string customer = add.SelectSingleNode("CustomerRef/FullName").InnerText;
            if (!Find(company, "Customer", customer))
            {
                return "There is an invalid reference to QuickBooks Customer \"" + customer + "\".";
            }
            XmlElement receipt = company.CreateElement("SalesReceipt");
            receipt.SetAttribute("Customer", customer);
            receipt.SetAttribute("RefNumber", add.SelectSingleNode("RefNumber").InnerText);
            foreach (XmlNode lineAdd in add.SelectNodes("SalesReceiptLineAdd"))
            {
                string item = lineAdd.SelectSingleNode("ItemRef/FullName").InnerText;
                if (!Find(company, "ItemService", item))
                {
                    return "There is an invalid reference to QuickBooks Item \"" + item + "\".";
                }
                XmlElement line = AddElement(receipt, "Line");
                line.SetAttribute("Item", item);
                line.SetAttribute("Quantity", lineAdd.SelectSingleNode("Quantity").InnerText);
                line.SetAttribute("Amount", lineAdd.SelectSingleNode("Amount").InnerText);
            }
            company.DocumentElement.AppendChild(receipt);
            return null;
        }

        private static void AddNames(XmlElement rs, XmlDocument company, string kind)
        {
            foreach (XmlElement element in company.DocumentElement.SelectNodes(kind))
            {
                AddElement(AddElement(rs, kind + "Ret"), "Name").InnerText = element.GetAttribute("Name");
            }
        }

        private static bool Find(XmlDocument company, string kind, string name)
        {
            foreach (XmlElement element in company.DocumentElement.SelectNodes(kind))
            {
                if (element.GetAttribute("Name") == name)
                {
                    return true;
                }
            }
            return false;
        }

        private static XmlElement AddElement(XmlElement parent, string name)
        {
            return (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name));
        }
    }
}
