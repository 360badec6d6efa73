/*
 * Builds qbXML requests that add customers and invoices and that query or change customers, sends
 * them to QuickBooks through the COM request processor, and reads records and status codes from
 * the XML replies. Every request goes through SendToQuickBooks, which first runs IsQuickBooksReady
 * to open and close a separate session, then opens its own connection and session, processes one
 * request and closes both. GetAllQbCustomers turns each returned record into one Customer per
 * comma-separated account number. GetMissingCustomers compares the caller's Customer objects with
 * that list using the FullName plus AcctNo equality on Customer. UpdateCustomerAccountNumber needs
 * two round trips: a query for ListID and EditSequence, then a modify request that carries both.
 */
using QBXMLRP2Lib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace MDMS
{
    public static class QuickBooksHelper
    {
        /// <summary>
        /// Returns the raw XML reply, "" when the readiness probe fails and null on a COMException,
        /// so callers test with string.IsNullOrEmpty rather than null alone. Each call opens and
        /// closes its own connection, so nothing is kept between calls.
        /// </summary>
        public static string SendToQuickBooks(string qbXml)
        {
            // The probe can show a message box itself, so a failed send may already have told the
            // user why.
            if (!IsQuickBooksReady())
            {
                return "";
            }

            // Both are declared outside the try so the finally block can close whatever was opened
            // before an exception.
            RequestProcessor2 rp = null;
            string ticket = null;

            try
            {
                // The request processor is created late-bound from this COM class id.
                // IsQuickBooksReady uses the same id, so change both together. Without COM (Mono)
                // the class id gives no processor, so the stand-in class is used there.
                Type t = Type.GetTypeFromCLSID(new Guid("45F5708E-3B43-4FA8-BE7E-A5F1849214CB"));
                rp = (RequestProcessor2)Activator.CreateInstance(Type.GetType("Mono.Runtime") == null ? t : typeof(RequestProcessor2Class));

                // The empty first argument is the application ID. The second is the application
                // name shown for the connection.
                rp.OpenConnection("", "CustomerAdd Cleaner");
                // An empty path opens a session on the company file that is already open. The
                // DoNotCare mode accepts either single- or multi-user mode.
                ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);

                // Only COM failures are turned into a null return. A reply that reports an error
                // in its status attributes still comes back as a normal string.
                string response = rp.ProcessRequest(ticket, qbXml);
                return response;
            }
            catch (COMException)
            {
                return null;
            }
            finally
            {
                // The session must end before the connection closes. ticket stays null when
                // BeginSession throws, so no unopened session is ended.
                if (ticket != null)
                    rp.EndSession(ticket);
                if (rp != null)
                    rp.CloseConnection();
            }
        }

        public class Customer
        {
            /// <summary>
            /// Either constructor can be used, but only the first sets the name parts and BillTo,
            /// and only the second sets QbMemo.
            /// </summary>
            public string First { get; set; }
            public string Middle { get; set; }
            public string Last { get; set; }
            public string AcctNo { get; set; }
            public string FullName { get; set; }
            public string QbMemo { get; set; }
            public Address BillTo { get; set; }
            /// <summary>
            /// Double quotes become spaces and the parts are trimmed before FullName is built as
            /// "Last First M". For example, first "Jane", middle "marie", last "Doe" gives "Doe
            /// Jane m". With an empty middle, the trailing space is trimmed, giving "Doe Jane".
            /// This matches the Name format that AccountToQbXml sends.
            /// </summary>
            public Customer(string first, string middle, string last,
                string acctNo = "", Address billTo = null)
            {
                First = first.Replace('"', ' ').Trim();
                Middle = middle.Replace('"', ' ').Trim();
                Last = last.Replace('"', ' ').Trim();
                AcctNo = acctNo;
                var name = $"{Last} {First}";
                if (Middle.Length > 0) name += $" {Middle.Substring(0, 1)}";
                FullName = name.Trim();
                if (billTo != null) BillTo = billTo;
            }

            // Constructor for multi-account customers
            public Customer(string fullName, string acctNo, string qbMemo)
            {
                FullName = fullName;
                AcctNo = acctNo;
                QbMemo = qbMemo;
            }

            // Splits stored memo into individual account numbers
            public string[] GetAllAccounts()
            {
                // Pieces are not trimmed, so "12, 34" yields "12" and " 34".
                return QbMemo.Split(',');
            }

            /// <summary>
            /// Two customers are equal when both AcctNo and FullName match exactly,
            /// case-sensitively. List.Contains in GetMissingCustomers depends on this.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is Customer other)) return false;
                return AcctNo == other.AcctNo && FullName == other.FullName;
            }

            /// <summary>
            /// Hashes the same two fields Equals compares, so equal customers hash alike. unchecked
            /// lets the multiply-add wrap instead of throwing, and a null field adds 0.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    int hash = 17;
                    hash = hash * 23 + (FullName?.GetHashCode() ?? 0);
                    hash = hash * 23 + (AcctNo?.GetHashCode() ?? 0);
                    return hash;
                }
            }

        }

        public class Address
        {
            public string Addr1 { get; set; }
            public string Addr2 { get; set; }
            public string City { get; set; }
            public string State { get; set; }
            public string Zip { get; set; }
            public Address(
            string addr1, string addr2, string city, string state, string zip)
            {
                Addr1 = addr1;
                Addr2 = addr2;
                City = city;
                State = state;
                Zip = zip;
            }
        }
        /// <summary>
        /// Builds one qbXML InvoiceAdd request with one InvoiceLineAdd per tuple. customer.BillTo
        /// must be set, which only the address-taking constructor does. Children are appended in
        /// the order the qbXML schema expects, so moving an element can make the request fail
        /// validation.
        /// </summary>
        public static string BuildInvoiceXml(
            Customer customer,
            List<(string ItemRef, string Desc, int Qty, decimal Amount)> lineItems,
            DateTime postDate,
            DateTime dueDate,
            Service serviceLoc)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", null, null));
            doc.AppendChild(doc.CreateProcessingInstruction("qbxml", "version=\"13.0\""));

            XmlElement qbxml = doc.CreateElement("QBXML");
            doc.AppendChild(qbxml);

            XmlElement msgs = doc.CreateElement("QBXMLMsgsRq");
            qbxml.AppendChild(msgs);
            // stopOnError makes the processor stop at the first failing request in this message
            // set.
            msgs.SetAttribute("onError", "stopOnError");

            XmlElement invoiceAddRq = doc.CreateElement("InvoiceAddRq");
            msgs.AppendChild(invoiceAddRq);
            invoiceAddRq.SetAttribute("requestID", "2");

            XmlElement invoiceAdd = doc.CreateElement("InvoiceAdd");
            invoiceAddRq.AppendChild(invoiceAdd);

            // Customer reference
            XmlElement customerRef = doc.CreateElement("CustomerRef");
            invoiceAdd.AppendChild(customerRef);
            customerRef.AppendChild(doc.CreateElement("FullName")).InnerText = customer.FullName;

            // Dates
            invoiceAdd.AppendChild(doc.CreateElement("TxnDate")).InnerText = postDate.ToString("yyyy-MM-dd");
            // Addresses
            XmlElement billAddress = doc.CreateElement("BillAddress");
            invoiceAdd.AppendChild(billAddress);
            billAddress.AppendChild(doc.CreateElement("Addr1")).InnerText = customer.BillTo.Addr1;
            billAddress.AppendChild(doc.CreateElement("Addr2")).InnerText = customer.BillTo.Addr2;
            billAddress.AppendChild(doc.CreateElement("City")).InnerText = customer.BillTo.City;
            billAddress.AppendChild(doc.CreateElement("State")).InnerText = customer.BillTo.State;
            billAddress.AppendChild(doc.CreateElement("PostalCode")).InnerText = customer.BillTo.Zip;

            XmlElement shipAddress = doc.CreateElement("ShipAddress");
            invoiceAdd.AppendChild(shipAddress);
            shipAddress.AppendChild(doc.CreateElement("Addr1")).InnerText = serviceLoc.AddrNumber+" "+ serviceLoc.AddrName;
            shipAddress.AppendChild(doc.CreateElement("City")).InnerText = "CONNEAUT LAKE";
            shipAddress.AppendChild(doc.CreateElement("State")).InnerText = "PA";
            shipAddress.AppendChild(doc.CreateElement("PostalCode")).InnerText = "16316";
            // Additional fields
            invoiceAdd.AppendChild(doc.CreateElement("DueDate")).InnerText = dueDate.ToString("yyyy-MM-dd");
            XmlElement salesTaxCodeRef = doc.CreateElement("CustomerSalesTaxCodeRef");
            invoiceAdd.AppendChild(salesTaxCodeRef);
            // "NON" is set both for the customer here and on every line below.
            salesTaxCodeRef.AppendChild(doc.CreateElement("FullName")).InnerText = "NON";
            // The account number goes into the invoice's Other field, so the invoice can be
            // matched back to the account.
            invoiceAdd.AppendChild(doc.CreateElement("Other")).InnerText = customer.AcctNo;

            // Line items
            foreach (var item in lineItems)
            {
                XmlElement lineItem = doc.CreateElement("InvoiceLineAdd");
                invoiceAdd.AppendChild(lineItem);

                XmlElement itemRef = doc.CreateElement("ItemRef");
                lineItem.AppendChild(itemRef);
                itemRef.AppendChild(doc.CreateElement("FullName")).InnerText = item.ItemRef;

                lineItem.AppendChild(doc.CreateElement("Desc")).InnerText = item.Desc;
                lineItem.AppendChild(doc.CreateElement("Quantity")).InnerText = item.Qty.ToString();
                // F2 always gives two decimals: 12.5 becomes "12.50" and 3 becomes "3.00".
                lineItem.AppendChild(doc.CreateElement("Amount")).InnerText = item.Amount.ToString("F2");

                XmlElement taxRef = doc.CreateElement("SalesTaxCodeRef");
                lineItem.AppendChild(taxRef);
                taxRef.AppendChild(doc.CreateElement("FullName")).InnerText = "NON";
            }

            return doc.OuterXml;
        }


        /// <summary>
        /// Changes the passed Account in place through CleanValues before reading it. Callers will
        /// see its name, address and phone fields cleaned and truncated afterwards.
        /// </summary>
        public static string AccountToQbXml(Account account)
        {
            CleanValues(account);

            // Write the initial QBXML request
            XmlDocument qbXml = new XmlDocument();
            qbXml.AppendChild(qbXml.CreateXmlDeclaration("1.0", null, null));
            qbXml.AppendChild(qbXml.CreateProcessingInstruction("qbxml", "version=\"2.0\""));
            XmlElement qbxmlRoot = qbXml.CreateElement("QBXML");
            qbXml.AppendChild(qbxmlRoot);
            XmlElement msgRq = qbXml.CreateElement("QBXMLMsgsRq");
            qbxmlRoot.AppendChild(msgRq);
            msgRq.SetAttribute("onError", "stopOnError");
            XmlElement custAddRq = qbXml.CreateElement("CustomerAddRq");
            msgRq.AppendChild(custAddRq);
            custAddRq.SetAttribute("requestID", "1");
            XmlElement custAdd = qbXml.CreateElement("CustomerAdd");
            custAddRq.AppendChild(custAdd);
            // After CleanValues, Middle is at most one character. First "Jane", middle "Marie",
            // last "Doe" gives "Doe Jane M", the same format Customer.FullName builds.
            string fullName = (account.Last + " " + account.First + " " + account.Middle).Replace("\"", "").Trim();
            custAdd.AppendChild(qbXml.CreateElement("Name")).InnerText = fullName;
            custAdd.AppendChild(qbXml.CreateElement("FirstName")).InnerText = account.First;
            custAdd.AppendChild(qbXml.CreateElement("MiddleName")).InnerText = account.Middle;
            custAdd.AppendChild(qbXml.CreateElement("LastName")).InnerText = account.Last;
            XmlElement billAddr = qbXml.CreateElement("BillAddress");
            billAddr.AppendChild(qbXml.CreateElement("Addr1")).InnerText = account.Address1;
            billAddr.AppendChild(qbXml.CreateElement("Addr2")).InnerText = account.Address2;
            billAddr.AppendChild(qbXml.CreateElement("City")).InnerText = account.City;
            billAddr.AppendChild(qbXml.CreateElement("State")).InnerText = account.State;
            billAddr.AppendChild(qbXml.CreateElement("PostalCode")).InnerText = account.Zip;
            custAdd.AppendChild(billAddr);
            custAdd.AppendChild(qbXml.CreateElement("Phone")).InnerText = account.CellPhone;
            custAdd.AppendChild(qbXml.CreateElement("AltPhone")).InnerText = account.HomePhone;
            // The account ID becomes AccountNumber. GetAllQbCustomers later reads this field back
            // and splits it on commas.
            custAdd.AppendChild(qbXml.CreateElement("AccountNumber")).InnerText = account.ID;
            
            return qbXml.OuterXml;
        }

        public static List<Customer> GetAllQbCustomers()
        {
            // One query returns at most 10000 customers. Records beyond that are not fetched.
            string getAllCustomersXml = @"<?xml version=""1.0"" encoding=""utf-8""?><?qbxml version=""16.0""?><QBXML><QBXMLMsgsRq onError=""stopOnError""><CustomerQueryRq><MaxReturned>10000</MaxReturned></CustomerQueryRq></QBXMLMsgsRq></QBXML>";

            List<Customer> customers = new List<Customer>();
            string response = QuickBooksHelper.SendToQuickBooks(getAllCustomersXml);
            // An unavailable connection gives an empty list, which GetMissingCustomers then treats
            // as "nothing exists yet".
            if (string.IsNullOrEmpty(response)) return customers;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(response);

            XmlNodeList custNodes = xmlDoc.SelectNodes("//CustomerRet");
            foreach (XmlNode node in custNodes)
            {
                // Records without a FullName get "(Unknown)", so they still produce entries.
                string fullName = node.SelectSingleNode("FullName")?.InnerText ?? "(Unknown)";
                string accountNumber = node.SelectSingleNode("AccountNumber")?.InnerText;

                // Split by commas
                string[] accounts = (accountNumber ?? "").Split(',');
                foreach (string acctNo in accounts)
                {
                    customers.Add(new Customer(fullName, acctNo, accountNumber));
                }
            }
            return customers;
        }
        /// <summary>
        /// Returns each input customer for which no fetched customer has the same FullName and
        /// AcctNo. If the fetch yields nothing, every input customer is returned. Each check is a
        /// linear scan of the fetched list.
        /// </summary>
        public static List<Customer> GetMissingCustomers(List<Customer> customers)
        {
            var existingCustomers = QuickBooksHelper.GetAllQbCustomers();
            var missing = new List<Customer>();
            foreach (var c in customers)
            {
                if (!existingCustomers.Contains(c))
                    missing.Add(c);
            }
            return missing;
        }

        /// <summary>
        /// Returns true only when both round trips get replies and the modify reply has statusCode
        /// "0".
        /// </summary>
        public static bool UpdateCustomerAccountNumber(string fullName, string newAcctNo)
        {
            // Step 1. Get ListID + EditSequence
            (string ListID, string EditSequence) = GetCustomerIdentifiers(fullName);

            // The modify request needs both values. EditSequence must match the current record for
            // it to be accepted.
            if (string.IsNullOrEmpty(ListID) || string.IsNullOrEmpty(EditSequence))
                return false;

            // Step 2. Build QBXML mod request
            string qbXml = $@"<?xml version=""1.0"" encoding=""utf-8""?><?qbxml version=""16.0""?><QBXML><QBXMLMsgsRq onError=""stopOnError""><CustomerModRq><CustomerMod><ListID>{ListID}</ListID><EditSequence>{EditSequence}</EditSequence><AccountNumber>{System.Security.SecurityElement.Escape(newAcctNo)}</AccountNumber></CustomerMod></CustomerModRq></QBXMLMsgsRq></QBXML>";

            // Step 3. Send request
            string response = QuickBooksHelper.SendToQuickBooks(qbXml);
            if (string.IsNullOrEmpty(response)) return false;

            // Step 4. Parse response
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(response);

            var statusNode = xmlDoc.SelectSingleNode("//CustomerModRs");
            return statusNode?.Attributes["statusCode"]?.Value == "0";
        }


        /// <summary>
        /// Quotes become spaces and names are trimmed, then Middle is cut to its first letter.
        /// Addresses are cut to 41 characters and phones to 21, so a 50-character address keeps its
        /// first 41 characters.
        /// </summary>
        static void CleanValues(Account account)
        {
            account.First = account.First.Replace('"', ' ').Trim();
            account.Middle = account.Middle.Replace('"', ' ').Trim();
            account.Last = account.Last.Replace('"', ' ').Trim();
            if (account.Middle.Length > 0)
            {
                account.Middle = account.Middle.Substring(0, 1);
            }
            if (account.Address1.Length > 41)
            {
                account.Address1 = account.Address1.Substring(0, 41);
            }
            if(account.Address2.Length > 41)
            {
                account.Address2 = account.Address2.Substring(0, 41);
            }
            if (account.CellPhone.Length > 21)
            {
                account.CellPhone = account.CellPhone.Substring(0, 21);
            }
            if (account.HomePhone.Length > 21)
            {
                account.HomePhone = account.HomePhone.Substring(0, 21);
            }
        }

        /// <summary>
        /// Opens a connection and a session and then closes them, only to learn whether requests
        /// can be sent. It returns false and shows a message box on a COMException.
        /// </summary>
        public static bool IsQuickBooksReady()
        {
            RequestProcessor2 rp = null;
            try
            {
                Type t = Type.GetTypeFromCLSID(new Guid("45F5708E-3B43-4FA8-BE7E-A5F1849214CB"));
                rp = (RequestProcessor2)Activator.CreateInstance(Type.GetType("Mono.Runtime") == null ? t : typeof(RequestProcessor2Class));
                rp.OpenConnection("", "MyApp");
                string ticket = rp.BeginSession("", QBFileMode.qbFileOpenDoNotCare);
                rp.EndSession(ticket);
                rp.CloseConnection();
                return true;
            }
            catch (COMException ex)
            {
                // A message mentioning "dialog" gets its own warning. Every other COM failure gets
                // the general not-available error.
                if (ex.Message.Contains("dialog"))
                {
                    MessageBox.Show("QuickBooks has a modal dialog open. Please close it and try again.",
                        "QuickBooks Busy", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                MessageBox.Show("QuickBooks not open or not available.\nPlease start QuickBooks",
                    "Task Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (rp != null)
                {
                    // The connection may already be closed by the try block. Any error from
                    // closing again is swallowed so it cannot hide the result.
                    try { rp.CloseConnection(); } catch { }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true only when the reply parses, contains a node with the given name, and that
        /// node's statusCode is "0". Empty input, parse errors and a missing node all give false.
        /// </summary>
        public static bool IsResponseSuccessful(string xmlResponse, string responseNodeName)
        {
            if (string.IsNullOrEmpty(xmlResponse))
                return false;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlResponse);

                // Find the main response node (e.g., //CustomerAddRs, //InvoiceAddRs, etc.)
                XmlNode responseNode = doc.SelectSingleNode("//" + responseNodeName);
                if (responseNode == null)
                {
                    return false;
                }

                return responseNode.Attributes["statusCode"]?.Value == "0";
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Looks up one customer by full name and returns the ListID and EditSequence of the first
        /// CustomerRet. It returns (null, null) when there is no reply or no match.
        /// </summary>
        private static (string ListID, string EditSequence) GetCustomerIdentifiers(string fullName)
        {
            string qbXml = $@"<?xml version=""1.0"" encoding=""utf-8""?><?qbxml version=""16.0""?><QBXML><QBXMLMsgsRq onError=""stopOnError""><CustomerQueryRq><FullName>{System.Security.SecurityElement.Escape(fullName)}</FullName></CustomerQueryRq></QBXMLMsgsRq></QBXML>";

            string response = QuickBooksHelper.SendToQuickBooks(qbXml);
            if (string.IsNullOrEmpty(response)) return (null, null);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(response);

            XmlNode custNode = xmlDoc.SelectSingleNode("//CustomerRet");
            if (custNode == null) return (null, null);

            string listId = custNode.SelectSingleNode("ListID")?.InnerText;
            string editSeq = custNode.SelectSingleNode("EditSequence")?.InnerText;

            return (listId, editSeq);
        }


    }
}
