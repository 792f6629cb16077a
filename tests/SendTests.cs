/*
 * Runs the EvbenorSend view end to end against the gateway stub, started as a separate process,
 * and unit-tests Response, SubmissionRequest and CheckDocument. Prepare writes users and document
 * types with the test certificates into a fresh data file. Open adds a document as the file dialog
 * would. RunToEnd starts a command and pumps Windows Forms events until the view raises SendEnd,
 * and the tests then check the row's status, correlation ID, error text and saved envelope. Tests
 * that need no gateway point at loopback port 1, where none is started.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using evbenor.send;
using evbenor.settings;
using evbenor.view;
using Xunit;

namespace evbenor.tests
{
    public class SendTests
    {
        private const string Confirmed = "Odesílaná transakce potvrzena";
        private const string Waiting = "Žádost odeslána, čekám na potvrzení";

        /// <summary>
        /// The gateway stand-in on a free loopback port, knowing the user ID1 with password heslo.
        /// </summary>
        private sealed class Gateway : IDisposable
        {
            private readonly Process _process;
            internal readonly string Address;

            internal Gateway(int polls)
            {
                // Binding port 0 lets the system choose a free loopback port. The probe is stopped
                // again so the gateway can take that port.
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                string exe = Path.Combine(TestEnvironment.RepoRoot, "out", "gateway", "gateway.exe");
                // The gateway knows one user, ID1, with the password the Prepare calls use for
                // success, and answers a poll with a response once that transaction has been
                // polled --polls times.
                _process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --user ID1:heslo --polls {2}", exe, port, polls))
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true
                });
                // This blocks until the gateway prints its listening line, so no request is sent
                // before its listener has started.
                _process.StandardOutput.ReadLine();
                Address = string.Format("http://127.0.0.1:{0}/submission", port);
            }

            public void Dispose()
            {
                // Closing stdin ends the gateway's thread that reads stdin, which stops its
                // listener and lets it exit. Kill is used only if that takes over five seconds.
                _process.StandardInput.Close();
                if (!_process.WaitForExit(5000))
                    _process.Kill();
            }
        }

        private static string Folder(string name)
        {
            // Any earlier folder of the same name is deleted, so each call starts empty. Two Open
            // calls share one documents folder, and the second call removes the first file.
            string dir = Path.Combine(Path.GetTempPath(), "evbenor-send-tests", name);
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A user and a document type with the test certificates (installed as the README says).
        /// </summary>
        private static EvbenorSettings Prepare(string address, string password, string docClass = "CSSZ_ELDP09")
        {
            EvbenorSettings settings = TestEnvironment.ResetSettings();
            settings.ServiceAddress = address;
            settings.OutputFolder = Folder("output");
            X509Certificate2 user = new X509Certificate2(TestEnvironment.DataFile("user.cer"));
            X509Certificate2 office = new X509Certificate2(TestEnvironment.DataFile("office.cer"));
            dsEVBENOR data = new dsEVBENOR();
            // The user the tests send as has its password protected with DPAPI for the current
            // user. The second user stores only base64 of the text, and a second document type is
            // added with it.
            data.tblUsers.Rows.Add("novak", "", "ID1", Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser)), user.Subject, user.Thumbprint, user.NotAfter, (int)StoreName.My);
            data.tblDocs.Rows.Add("ELDP", docClass, "IC", "12345678", office.Subject, office.Thumbprint, office.NotAfter, (int)StoreName.AddressBook);
            data.tblUsers.Rows.Add("svoboda", "", "ID2", Convert.ToBase64String(Encoding.UTF8.GetBytes(password)), user.Subject, user.Thumbprint, user.NotAfter, (int)StoreName.My);
            data.tblDocs.Rows.Add("PRIHL", "CSSZ_PRIHL", "IC", "12345678", office.Subject, office.Thumbprint, office.NotAfter, (int)StoreName.AddressBook);
            data.WriteXml(settings.DataFile);
            return settings;
        }

        /// <summary>
        /// Opens a document in the view as LoadDocument does after its file dialog.
        /// </summary>
        private static FrmSend Open(Form parent)
        {
            // The cast needs the shown view's FrmSend to be the parent's first MDI child.
            FrmSend frm = (FrmSend)parent.MdiChildren[0];
            string file = Path.Combine(Folder("documents"), "eldp.xml");
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><ELDP><Jmeno>Jan Novák</Jmeno></ELDP>");
            // AddDocument is private, so it is invoked by reflection with the path a file dialog
            // would give.
            typeof(FrmSend).GetMethod("AddDocument", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { file });
            return frm;
        }

        private static DataRow Row(EvbenorSettings settings)
        {
            return Dialogs.Read(settings).tblSend.Rows[0];
        }

        private static void Wait(Func<bool> done)
        {
            // Waits up to 30 seconds, pumping the message loop so events and timers reach the UI
            // thread. The final assert turns a timeout into a failure, not a hang.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Runs a command and pumps until the view reports the transfer's end.
        /// </summary>
        private static void RunToEnd(BaseView view, Action command)
        {
            // The counter and handler are local, so each RunToEnd counts only its own command's
            // SendEnd.
            int ends = 0;
            evbenor.view.SendEndHandler onEnd = () => ends++;
            view.SendEnd += onEnd;
            // A dialog here means the send failed before it began: close it so the test fails, not hangs.
            using (System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 500 })
            {
                // A Windows Forms timer ticks only while messages are pumped, which Wait does. The
                // modal forms are copied to a list first because closing them changes OpenForms.
                guard.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.OfType<Form>().Where(m => m.Modal).ToList())
                        f.Close();
                };
                guard.Start();
                command();
                Wait(() => ends > 0);
            }
            // The handler is removed so a later RunToEnd on the same view does not increment this
            // counter.
            view.SendEnd -= onEnd;
        }

        [Fact]
        public void OpenedDocumentIsReadyToSend()
        {
            EvbenorSettings settings = Prepare("http://127.0.0.1:1/submission", "heslo");
            using (Form parent = Dialogs.ShowView(new EvbenorSend()))
            {
                Open(parent);
                Open(parent);

                // Opening the same file twice gives two rows, each with its own copy under
                // DocumentsFolder; that copy is what the asserts read, since the original was
                // deleted.
                DataRowCollection rows = Dialogs.Read(settings).tblSend.Rows;
                Assert.Equal(2, rows.Count);
                foreach (DataRow row in rows)
                {
                    Assert.Equal("eldp.xml", row["docName"]);
                    Assert.Equal("ELDP", row["docType"]);
                    Assert.Equal("novak", row["userName"]);
                    Assert.Equal("Připraveno k odeslání", row["status"]);
                    Assert.StartsWith(settings.DocumentsFolder, (string)row["docFile"]);
                    Assert.Contains("Jan Novák", File.ReadAllText((string)row["docFile"]));
                }
            }
        }

        [Fact]
        public void SentDocumentEndsConfirmedWithItsEnvelopeSaved()
        {
            using (Gateway gateway = new Gateway(1))
            {
                EvbenorSettings settings = Prepare(gateway.Address, "heslo");
                EvbenorSend view = new EvbenorSend();
                int begins = 0;
                List<string> infos = new List<string>();
                view.SendBegin += () => begins++;
                view.SendInfo += msg => { lock (infos) infos.Add(msg); };
                using (Form parent = Dialogs.ShowView(view))
                {
                    Open(parent);
                    // With Gateway(1), the first poll already gets the response, so one send ends
                    // in the Confirmed status.
                    RunToEnd(view, () => view.SendDocument(TestEnvironment.AppFolder, "EVBENOR", "evbenor.exe"));

                    DataRow row = Row(settings);
                    Assert.Equal(Confirmed, row["status"]);
                    Assert.NotEqual("", row["correlationID"]);
                    Assert.Equal(1, begins);
                    lock (infos)
                        Assert.Contains("Odesílám dokument...", infos);
                    XmlDocument envelope = new XmlDocument();
                    // The envelope that was sent is saved in OutputFolder under GovTalk_ plus the
                    // document's file name.
                    envelope.Load(Path.Combine(settings.OutputFolder, "GovTalk_eldp.xml"));
                    Assert.Equal("CSSZ_RELDP", envelope.GetElementsByTagName("Class")[0].InnerText);
                    Assert.NotEqual("", envelope.GetElementsByTagName("Body")[0].InnerText);
                }
            }
        }

        [Fact]
        public void WrongPasswordKeepsTheGatewayErrorForShowError()
        {
            using (Gateway gateway = new Gateway(1))
            {
                // A password other than the gateway's makes it answer with error 1002. Its text
                // must end up in the row's errorMessage.
                EvbenorSettings settings = Prepare(gateway.Address, "spatne");
                EvbenorSend view = new EvbenorSend();
                using (Form parent = Dialogs.ShowView(view))
                {
                    Open(parent);
                    RunToEnd(view, () => view.SendDocument(TestEnvironment.AppFolder, "EVBENOR", "evbenor.exe"));

                    DataRow row = Row(settings);
                    Assert.Equal("Chyba", row["status"]);
                    Assert.Contains("Authentication failure", (string)row["errorMessage"]);
                    string shown = null;
                    // ShowError must open a form with exactly one TextBox, holding the stored
                    // error message unchanged.
                    Dialogs.Answer(f =>
                    {
                        shown = f.Controls.OfType<TextBox>().Single().Text;
                        f.Close();
                    });
                    view.ShowError(TestEnvironment.AppFolder);
                    Assert.Equal(row["errorMessage"], shown);
                }
            }
        }

        [Fact]
        public void StoppedSendIsAnsweredByQuery()
        {
            // Gateway(2) answers the first poll of a transaction with an acknowledgement, which
            // leaves the row Waiting long enough to stop. The stub counts polls per CorrelationID,
            // so the later query, reusing the kept ID, reaches the second poll and gets the
            // response.
            using (Gateway gateway = new Gateway(2))
            {
                EvbenorSettings settings = Prepare(gateway.Address, "heslo");
                EvbenorSend view = new EvbenorSend();
                using (Form parent = Dialogs.ShowView(view))
                {
                    Open(parent);
                    RunToEnd(view, () =>
                    {
                        view.SendDocument(TestEnvironment.AppFolder, "EVBENOR", "evbenor.exe");
                        // The stop comes only once the row shows Waiting, that is after the
                        // submission was acknowledged and its correlation ID stored.
                        // StopCommunication must still end with SendEnd, or RunToEnd would time
                        // out.
                        Wait(() => Waiting.Equals(Row(settings)["status"]));
                        view.StopCommunication();
                    });
                    DataRow row = Row(settings);
                    Assert.Equal(Waiting, row["status"]);
                    Assert.NotEqual("", row["correlationID"]);

                    // The query must keep the same correlation ID rather than submitting again.
                    RunToEnd(view, () => view.QueryEvbenor(TestEnvironment.AppFolder, "EVBENOR", "evbenor.exe"));
                    Assert.Equal(Confirmed, Row(settings)["status"]);
                    Assert.Equal(row["correlationID"], Row(settings)["correlationID"]);
                }
            }
        }

        [Fact]
        public void DeletedDocumentLosesRowAndCopy()
        {
            EvbenorSettings settings = Prepare("http://127.0.0.1:1/submission", "heslo");
            EvbenorSend view = new EvbenorSend();
            using (Form parent = Dialogs.ShowView(view))
            {
                Open(parent);
                // The copy's path is read first, because the row is gone after the delete.
                string copy = (string)Row(settings)["docFile"];
                Dialogs.Answer(f => f.DialogResult = DialogResult.Yes);
                view.DeleteView();

                Assert.Equal(0, Dialogs.Read(settings).tblSend.Rows.Count);
                Assert.False(File.Exists(copy));
            }
        }

        [Fact]
        public void ProcessingFailureIsShownAndKept()
        {
            // A document class with no xml file of that name makes processing fail. The single
            // error box is answered, and the row keeps the Chyba status and a message naming the
            // missing file.
            EvbenorSettings settings = Prepare("http://127.0.0.1:1/submission", "heslo", "NO_SUCH_CLASS");
            EvbenorSend view = new EvbenorSend();
            using (Form parent = Dialogs.ShowView(view))
            {
                Open(parent);
                string caption = null;
                Dialogs.Answer(f =>
                {
                    caption = f.Text;
                    f.DialogResult = DialogResult.OK;
                });
                view.SendDocument(TestEnvironment.AppFolder, "EVBENOR", "evbenor.exe");

                Assert.Equal("Chyba!", caption);
                DataRow row = Row(settings);
                Assert.Equal("Chyba", row["status"]);
                Assert.Contains("NO_SUCH_CLASS.xml", (string)row["errorMessage"]);
            }
        }

        [Theory]
        [InlineData("acknowledgement", "submit", ResponseType.SubmitAcknowledgement)]
        [InlineData("response", "submit", ResponseType.SubmitResponse)]
        [InlineData("response", "list", ResponseType.List)]
        [InlineData("response", "delete", ResponseType.DeleteResponse)]
        [InlineData("acknowledgement", "delete", ResponseType.DeleteAcknowledgement)]
        [InlineData("error", "submit", ResponseType.SubmitError)]
        [InlineData("poll", "submit", ResponseType.SubmitError)]
        public void ResponseReadsQualifierAndFunction(string qualifier, string function, ResponseType expected)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<GovTalkMessage xmlns=\"http://www.govtalk.gov.uk/CM/envelope\"><Header><MessageDetails>"
                + "<Class>CSSZ_RELDP</Class><Qualifier>" + qualifier + "</Qualifier><Function>" + function + "</Function>"
                + "<CorrelationID>C1</CorrelationID><ResponseEndPoint PollInterval=\"3\">http://127.0.0.1:1/poll</ResponseEndPoint>"
                + "</MessageDetails></Header><GovTalkDetails><GovTalkErrors><Error><Text>Chyba brány</Text></Error></GovTalkErrors>"
                + "</GovTalkDetails><Body /></GovTalkMessage>");
            Response response = new Response(doc);

            Assert.Equal(expected, response.ResponseType);
            Assert.Equal("C1", response.CorrelationID);
            Assert.Equal(3, response.PollInterval);
            Assert.Equal("http://127.0.0.1:1/poll", response.ResponseEndPoint);
            // Every test envelope has a GovTalkErrors element. ErrorMessage must be the OuterXml
            // of GovTalkDetails, the second child, only for SubmitError, and empty otherwise. The
            // pair poll and submit is not a known one and also maps to SubmitError.
            Assert.Equal(expected == ResponseType.SubmitError ? doc.DocumentElement.ChildNodes[1].OuterXml : "", response.ErrorMessage);
        }

        [Fact]
        public void ResponseWithoutPollIntervalPollsAtOnce()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<GovTalkMessage><Header><MessageDetails><Qualifier>acknowledgement</Qualifier><Function>submit</Function>"
                + "<ResponseEndPoint>http://127.0.0.1:1/poll</ResponseEndPoint></MessageDetails></Header></GovTalkMessage>");
            // Without a PollInterval attribute the interval is 0, so the next poll goes out at
            // once.
            Assert.Equal(0, new Response(doc).PollInterval);
        }

        [Theory]
        [InlineData("CSSZ_ELDP09", "CSSZ_RELDP")]
        [InlineData("CSSZ_PVPOJ13", "CSSZ_PVPOJ")]
        [InlineData("CSSZ_NEM_PRI16", "CSSZ_NEM_PRI")]
        [InlineData("CSSZ_ONZ", "CSSZ_ONZ")]
        public void SubmissionRequestMapsTheClass(string docClass, string sentClass)
        {
            // The cases show the mapping: CSSZ_ELDP09 becomes CSSZ_RELDP; PVPOJ13 and NEM_PRI16
            // lose their trailing digits; CSSZ_ONZ stays as it is.
            EvbenorSettings settings = Prepare("http://127.0.0.1:1/submission", "heslo", docClass);
            dsEVBENOR data = Dialogs.Read(settings);
            // The new send row names the ELDP type and the first user, so the class comes from the
            // document type Prepare wrote.
            DataRow row = data.tblSend.Rows.Add(null, "a.xml", "a.xml", "ELDP", "novak");

            XmlDocument doc = new SubmissionRequest(TestEnvironment.AppFolder, data, row).Load();

            Assert.Equal(sentClass, doc.GetElementsByTagName("Class")[0].InnerText);
        }

        [Theory]
        [InlineData("<checkModule type=\"evbenor.check.eldp09.CheckEldp09\"/>", "CheckModuleName")]
        [InlineData("<checkModule name=\"evbenorcheck.dll\"/>", "CheckModuleType")]
        [InlineData("", "CheckModuleName")]
        public void CheckDocumentNeedsModuleNameAndType(string checkModule, string parameter)
        {
            // CheckDocument is given the bin folder, and the class template is found in the
            // sibling Xml folder.
            string root = Folder("check");
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            Directory.CreateDirectory(Path.Combine(root, "Xml"));
            File.WriteAllText(Path.Combine(root, "Xml", "TEST.xml"), "<template>" + checkModule + "</template>");
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<ELDP/>");

            // A missing name attribute, or no checkModule element at all, is reported as
            // CheckModuleName; a missing type is reported as CheckModuleType.
            ArgumentNullException e = Assert.Throws<ArgumentNullException>(() => new CheckDocument(Path.Combine(root, "bin"), "TEST", doc).Check());
            Assert.Equal(parameter, e.ParamName);
        }
    }
}
