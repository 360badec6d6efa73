// Stand-in for the QuickBooks Desktop request processor (QBXMLRP2Lib, reached through COM on
// Windows). There is no QuickBooks here: RequestProcessor2Class answers the qbXML requests that
// QuickBooksHelper sends from a company file kept as XML, at the path the environment variable
// MDMS_QB_COMPANY_FILE gives (default: MDMS/QuickBooksCompany.xml under the user's local
// application data). A missing company file starts empty.
using System;
using System.IO;
using System.Linq;
using System.Xml;

namespace QBXMLRP2Lib
{
    public enum QBFileMode
    {
        qbFileOpenSingleUser = 0,
        qbFileOpenMultiUser = 1,
        qbFileOpenDoNotCare = 2
    }

    public interface RequestProcessor2
    {
        void OpenConnection(string appID, string appName);
        string BeginSession(string qbFileName, QBFileMode reqFileMode);
        string ProcessRequest(string ticket, string inputRequest);
        void EndSession(string ticket);
        void CloseConnection();
    }

    public class RequestProcessor2Class : RequestProcessor2
    {
        private string ticket;

        private static string CompanyFilePath =>
            Environment.GetEnvironmentVariable("MDMS_QB_COMPANY_FILE") is string path && path != ""
                ? path
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MDMS", "QuickBooksCompany.xml");

        /// <summary>
        /// Both arguments are ignored and nothing is connected, whereas the real OpenConnection
        /// reaches QuickBooks and fails when it cannot.
        /// </summary>
        public void OpenConnection(string appID, string appName) { }

        /// <summary>
        /// The file name and mode are ignored: every session works on the XML company file, not on
        /// the QuickBooks file the real BeginSession opens.
        /// </summary>
        public string BeginSession(string qbFileName, QBFileMode reqFileMode)
        {
            ticket = Guid.NewGuid().ToString();
            return ticket;
        }

        /// <summary>
        /// The ticket passed in is not checked here, so whatever session is open ends.
        /// </summary>
        public void EndSession(string ticket) => this.ticket = null;

        public void CloseConnection() => ticket = null;

        public string ProcessRequest(string ticket, string inputRequest)
        {
            if (ticket == null || ticket != this.ticket)
                throw new InvalidOperationException("No open session for this ticket.");

            XmlDocument company = LoadCompany();
            XmlDocument request = new XmlDocument();
            request.LoadXml(inputRequest);

            XmlDocument response = new XmlDocument();
            response.AppendChild(response.CreateXmlDeclaration("1.0", null, null));
            XmlElement rs = (XmlElement)response.AppendChild(response.CreateElement("QBXML"))
                .AppendChild(response.CreateElement("QBXMLMsgsRs"));

            foreach (XmlElement rq in request.SelectNodes("/QBXML/QBXMLMsgsRq/*"))
            {
                // Only these four request types are handled; any other type, which QuickBooks
                // would process, gets an error status here.
                XmlElement result = rq.Name switch
                {
                    "CustomerQueryRq" => CustomerQuery(company, rq, response),
                    "CustomerAddRq" => CustomerAdd(company, rq, response),
                    "CustomerModRq" => CustomerMod(company, rq, response),
                    "InvoiceAddRq" => InvoiceAdd(company, rq, response),
                    _ => Status(response, rq.Name.Replace("Rq", "Rs"), "3", "The request is not supported.")
                };
                if (rq.GetAttribute("requestID") is string id && id != "")
                    result.SetAttribute("requestID", id);
                rs.AppendChild(result);
            }

            company.Save(CompanyFilePath);
            return response.OuterXml;
        }

        private static XmlDocument LoadCompany()
        {
            XmlDocument company = new XmlDocument();
            if (File.Exists(CompanyFilePath))
            {
                company.Load(CompanyFilePath);
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(CompanyFilePath)));
                company.LoadXml("<Company><Customers /><Invoices /><NextID>1</NextID></Company>");
            }
            return company;
        }

        private static string NextID(XmlDocument company)
        {
            XmlNode next = company.SelectSingleNode("/Company/NextID");
            int id = int.Parse(next.InnerText);
            next.InnerText = (id + 1).ToString();
            return $"{id:X8}-{DateTime.Now.Ticks % 1000000000:D10}";
        }

        private static XmlElement Status(XmlDocument response, string name, string code, string message)
        {
            XmlElement rs = response.CreateElement(name);
            rs.SetAttribute("statusCode", code);
            rs.SetAttribute("statusSeverity", code == "0" ? "Info" : "Error");
            rs.SetAttribute("statusMessage", message);
            return rs;
        }

        private static XmlElement FindCustomer(XmlDocument company, string child, string value) =>
            company.SelectNodes("/Company/Customers/CustomerRet").Cast<XmlElement>()
                .FirstOrDefault(c => c[child]?.InnerText == value);

        private static XmlElement CustomerQuery(XmlDocument company, XmlElement rq, XmlDocument response)
        {
            var customers = company.SelectNodes("/Company/Customers/CustomerRet").Cast<XmlElement>();
            // Only FullName and MaxReturned are applied, so any other filter of the query, such as
            // ListID or an active status, is ignored and every customer matches it.
            if (rq["FullName"] != null)
                customers = customers.Where(c => c["FullName"].InnerText == rq["FullName"].InnerText);
            if (rq["MaxReturned"] != null)
                customers = customers.Take(int.Parse(rq["MaxReturned"].InnerText));

            var found = customers.ToList();
            XmlElement rs = found.Count == 0
                ? Status(response, "CustomerQueryRs", "1", "A query request did not find a matching object in QuickBooks.")
                : Status(response, "CustomerQueryRs", "0", "Status OK");
            foreach (XmlElement c in found)
                rs.AppendChild(response.ImportNode(c, true));
            return rs;
        }

        private static XmlElement CustomerAdd(XmlDocument company, XmlElement rq, XmlDocument response)
        {
            XmlElement add = rq["CustomerAdd"];
            string name = add?["Name"]?.InnerText ?? "";
            if (name == "")
                return Status(response, "CustomerAddRs", "3000", "The customer name is missing.");
            if (FindCustomer(company, "FullName", name) != null)
                return Status(response, "CustomerAddRs", "3100", $"The name \"{name}\" of the list element is already in use.");

            XmlElement customer = company.CreateElement("CustomerRet");
            customer.AppendChild(company.CreateElement("ListID")).InnerText = NextID(company);
            customer.AppendChild(company.CreateElement("EditSequence")).InnerText = "1";
            customer.AppendChild(company.CreateElement("FullName")).InnerText = name;
            foreach (XmlElement field in add.ChildNodes.OfType<XmlElement>())
                customer.AppendChild(company.ImportNode(field, true));
            company.SelectSingleNode("/Company/Customers").AppendChild(customer);

            XmlElement rs = Status(response, "CustomerAddRs", "0", "Status OK");
            rs.AppendChild(response.ImportNode(customer, true));
            return rs;
        }

        private static XmlElement CustomerMod(XmlDocument company, XmlElement rq, XmlDocument response)
        {
            XmlElement mod = rq["CustomerMod"];
            XmlElement customer = FindCustomer(company, "ListID", mod?["ListID"]?.InnerText);
            if (customer == null)
                return Status(response, "CustomerModRs", "3000", "The given object ID in the field \"ListID\" is invalid.");
            if (customer["EditSequence"].InnerText != mod["EditSequence"]?.InnerText)
                return Status(response, "CustomerModRs", "3200", "The provided edit sequence is out-of-date.");

            foreach (XmlElement field in mod.ChildNodes.OfType<XmlElement>().Where(f => f.Name != "ListID" && f.Name != "EditSequence"))
            {
                customer[field.Name]?.ParentNode.RemoveChild(customer[field.Name]);
                customer.AppendChild(company.ImportNode(field, true));
            }
            customer["EditSequence"].InnerText = (int.Parse(customer["EditSequence"].InnerText) + 1).ToString();

            XmlElement rs = Status(response, "CustomerModRs", "0", "Status OK");
            rs.AppendChild(response.ImportNode(customer, true));
            return rs;
        }

        private static XmlElement InvoiceAdd(XmlDocument company, XmlElement rq, XmlDocument response)
        {
            XmlElement add = rq["InvoiceAdd"];
            string name = add?["CustomerRef"]?["FullName"]?.InnerText;
            if (FindCustomer(company, "FullName", name) == null)
                return Status(response, "InvoiceAddRs", "3140", $"There is an invalid reference to QuickBooks Customer \"{name}\" in the Invoice.");

            XmlElement invoice = company.CreateElement("InvoiceRet");
            invoice.AppendChild(company.CreateElement("TxnID")).InnerText = NextID(company);
            decimal total = 0;
            foreach (XmlElement field in add.ChildNodes.OfType<XmlElement>())
            {
                // Line and reference elements are stored as sent, InvoiceLineAdd included, where
                // QuickBooks answers with InvoiceLineRet elements.
                invoice.AppendChild(company.ImportNode(field, true));
                if (field.Name == "InvoiceLineAdd" && decimal.TryParse(field["Amount"]?.InnerText, System.Globalization.NumberStyles.Number,
                    System.Globalization.CultureInfo.InvariantCulture, out decimal amount))
                    total += amount;
            }
            invoice.AppendChild(company.CreateElement("Subtotal")).InnerText = total.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);
            company.SelectSingleNode("/Company/Invoices").AppendChild(invoice);

            XmlElement rs = Status(response, "InvoiceAddRs", "0", "Status OK");
            rs.AppendChild(response.ImportNode(invoice, true));
            return rs;
        }
    }
}
