// Stand-in for the GovTalk submission gateway that EvbenorSettings.ServiceAddress names: a loopback
// HTTP server that takes submissions, answers polls and closes transactions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace evbenor.gateway
{
    /// <summary>
    /// Answers request/submit, poll/submit and request/delete envelopes; anything else gets an error.
    /// </summary>
    internal static class Program
    {
        private const string GovTalkNs = "http://www.govtalk.gov.uk/CM/envelope";

        private static readonly Dictionary<string, string> _users = new Dictionary<string, string>();
        /// <summary>
        /// Open transactions: CorrelationID and how often it has been polled.
        /// </summary>
        private static readonly Dictionary<string, int> _transactions = new Dictionary<string, int>();
        private static readonly object _lock = new object();
        private static int _polls = 1;
        private static string _pollAddress;
        private static HttpListener _listener;
        private static volatile bool _stopping;

        private static int Main(string[] args)
        {
            int port = 0;
            try
            {
                for (int i = 0; i < args.Length; i += 2)
                {
                    string value = args[i + 1];
                    switch (args[i])
                    {
                        case "--port":
                            port = int.Parse(value);
                            break;
                        case "--polls":
                            _polls = int.Parse(value);
                            break;
                        case "--user":
                            int colon = value.IndexOf(':');
                            _users[value.Substring(0, colon)] = value.Substring(colon + 1);
                            break;
                        default:
                            throw new FormatException();
                    }
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentOutOfRangeException)
            {
                port = 0;
            }
            if (port <= 0)
            {
                Console.Error.WriteLine("usage: gateway.exe --port PORT --user ID:PASSWORD [--user ...] [--polls N]");
                return 2;
            }

            string prefix = string.Format("http://127.0.0.1:{0}/", port);
            _pollAddress = prefix + "poll";
            _listener = new HttpListener();
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                Stop();
            };
            new Thread(() =>
            {
                while (Console.In.ReadLine() != null)
                {
                }
                Stop();
            }) { IsBackground = true }.Start();
            Log("listening on " + prefix);

            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception) when (_stopping)
                {
                    break;
                }
                ThreadPool.QueueUserWorkItem(Handle, context);
            }
            Log("stopped");
            return 0;
        }

        private static void Stop()
        {
            lock (_lock)
            {
                if (!_stopping)
                {
                    _stopping = true;
                    _listener.Stop();
                }
            }
        }

        private static void Log(string line)
        {
            Console.WriteLine(line);
            Console.Out.Flush();
        }

        private static void Handle(object state)
        {
            HttpListenerContext context = (HttpListenerContext)state;
            string request = "?", cls = "", function = "submit", correlationID = "", who = "";
            string qualifier = "error", errorText = null;
            int errorNumber = 0;
            try
            {
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(context.Request.InputStream);
                }
                catch (XmlException)
                {
                    doc = null;
                }
                XmlElement root = doc == null ? null : doc.DocumentElement;
                XmlElement details = Child(Child(root, "Header"), "MessageDetails");
                if (details == null || root.LocalName != "GovTalkMessage")
                {
                    errorNumber = 1001;
                    errorText = "Request is not a GovTalk envelope";
                }
                else
                {
                    cls = Text(details, "Class");
                    correlationID = Text(details, "CorrelationID");
                    if (Text(details, "Function").Length > 0)
                    {
                        function = Text(details, "Function");
                    }
                    request = Text(details, "Qualifier") + "/" + function;
                    if (request == "request/submit")
                    {
                        XmlElement auth = Child(Child(Child(root, "Header"), "SenderDetails"), "IDAuthentication");
                        who = Text(auth, "SenderID");
                        string password;
                        if (!_users.TryGetValue(who, out password) || password != Text(Child(auth, "Authentication"), "Value"))
                        {
                            errorNumber = 1002;
                            errorText = "Authentication failure";
                        }
                        else if (Text(root, "Body").Trim().Length == 0)
                        {
                            errorNumber = 1003;
                            errorText = "Body is empty";
                        }
                        else
                        {
                            correlationID = Guid.NewGuid().ToString("N").ToUpperInvariant();
                            lock (_lock)
                            {
                                _transactions[correlationID] = 0;
                            }
                            qualifier = "acknowledgement";
                        }
                    }
                    else if (request == "poll/submit" || request == "request/delete")
                    {
                        who = correlationID;
                        lock (_lock)
                        {
                            int polled;
                            if (!_transactions.TryGetValue(correlationID, out polled))
                            {
                                errorNumber = 1004;
                                errorText = "Unknown CorrelationID";
                            }
                            else if (request == "poll/submit")
                            {
                                _transactions[correlationID] = ++polled;
                                // Here the final response depends only on how many polls the
                                // transaction has had, compared with --polls. The real gateway
                                // gives it once the submission has been processed.
                                qualifier = polled >= _polls ? "response" : "acknowledgement";
                            }
                            else
                            {
                                _transactions.Remove(correlationID);
                                qualifier = "response";
                            }
                        }
                    }
                    else
                    {
                        errorNumber = 1005;
                        errorText = "Unsupported message " + request;
                    }
                }

                Answer(context.Response, cls, qualifier, function, correlationID, errorNumber, errorText);
                Log(string.Format("{0} {1} {2} -> {3} {4}", request, cls, who, qualifier, errorText ?? correlationID));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        private static void Answer(HttpListenerResponse response, string cls, string qualifier, string function, string correlationID, int errorNumber, string errorText)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = Add(doc, "GovTalkMessage", null);
            Add(root, "EnvelopeVersion", "2.0");
            XmlElement details = Add(Add(root, "Header", null), "MessageDetails", null);
            Add(details, "Class", cls);
            Add(details, "Qualifier", qualifier);
            Add(details, "Function", function);
            Add(details, "CorrelationID", correlationID);
            // PollInterval is always 1 second in this stub. The real gateway sets the interval in
            // its own acknowledgement.
            Add(details, "ResponseEndPoint", _pollAddress).SetAttribute("PollInterval", "1");
            XmlElement govTalkDetails = Add(root, "GovTalkDetails", null);
            Add(govTalkDetails, "Keys", null);
            if (errorText != null)
            {
                XmlElement error = Add(Add(govTalkDetails, "GovTalkErrors", null), "Error", null);
                Add(error, "RaisedBy", "Gateway");
                Add(error, "Number", errorNumber.ToString());
                Add(error, "Type", "fatal");
                Add(error, "Text", errorText);
            }
            // Every answer from this stub has an empty Body. The real gateway's final response can
            // carry the receiving department's reply there.
            Add(root, "Body", null);

            MemoryStream buffer = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                doc.Save(writer);
            }
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = buffer.Length;
            response.OutputStream.Write(buffer.GetBuffer(), 0, (int)buffer.Length);
            response.Close();
        }

        private static XmlElement Add(XmlNode parent, string name, string text)
        {
            XmlDocument doc = parent as XmlDocument ?? parent.OwnerDocument;
            XmlElement element = doc.CreateElement(name, GovTalkNs);
            if (text != null)
            {
                element.InnerText = text;
            }
            parent.AppendChild(element);
            return element;
        }

        /// <summary>
        /// First child element of parent with the given local name, whatever its prefix; null if
        /// there is none or parent is null.
        /// </summary>
        private static XmlElement Child(XmlElement parent, string localName)
        {
            if (parent != null)
            {
                foreach (XmlNode node in parent.ChildNodes)
                {
                    if (node is XmlElement && node.LocalName == localName)
                    {
                        return (XmlElement)node;
                    }
                }
            }
            return null;
        }

        private static string Text(XmlElement parent, string localName)
        {
            XmlElement element = Child(parent, localName);
            return element == null ? "" : element.InnerText;
        }
    }
}
