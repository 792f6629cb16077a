/*
 * Builds the GovTalk envelope for one ELDP send row the way the send view does, then checks its
 * header, authentication and key. It also checks the Body: base64 of a CMS envelope, encrypted to
 * the office certificate, around a CMS signature made with the user certificate. Build needs its
 * steps in order: SubmissionRequest gives the header, CheckDocument checks the document against
 * its class, and ProcessDocument fills in and encrypts using that header. The theory shows
 * ProcessDocument refusing a user certificate that is missing from its store or has no private key
 * there.
 */
using System;
using System.Data;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using evbenor.send;
using evbenor.view;
using Xunit;

namespace evbenor.tests
{
    /// <summary>
    /// The envelope the Documents view builds for a row. Needs the test certificates in the
    /// stores, as the README's certmgr lines put them there.
    /// </summary>
    public class ProcessDocumentTests
    {
        private static readonly X509Certificate2 User = new X509Certificate2(TestEnvironment.DataFile("user.cer"));
        private static readonly X509Certificate2 Office = new X509Certificate2(TestEnvironment.DataFile("office.cer"));

        /// <summary>
        /// Joins SubmissionRequest, CheckDocument and ProcessDocument as FrmSend does.
        /// </summary>
        private static XmlDocument Build(XmlDocument document, string userHash, StoreName userStore)
        {
            dsEVBENOR data = new dsEVBENOR();
            // Columns in order are user name, an empty value, sender ID, password, certificate
            // subject, thumbprint, expiry and store. The password here is only base64 of UTF-8,
            // including a non-ASCII letter, and the envelope must still carry the original text.
            data.tblUsers.Rows.Add("novak", "", "ID1", Convert.ToBase64String(Encoding.UTF8.GetBytes("heslo ž")), User.Subject, userHash, User.NotAfter, (int)userStore);
            // The office certificate from AddressBook is the recipient for encryption. The key
            // type IC and its value become the envelope's Key.
            data.tblDocs.Rows.Add("ELDP", "CSSZ_ELDP09", "IC", "12345678", Office.Subject, Office.Thumbprint, Office.NotAfter, (int)StoreName.AddressBook);
            DataRow row = data.tblSend.NewRow();
            row["docType"] = "ELDP";
            row["userName"] = "novak";
            data.tblSend.Rows.Add(row);
            // The class in this header is the one sent, not the document class: for this row
            // CSSZ_ELDP09 becomes CSSZ_RELDP, as the first assert below shows.
            XmlDocument subReq = new SubmissionRequest(TestEnvironment.AppFolder, data, row).Load();
            new CheckDocument(TestEnvironment.AppFolder, "CSSZ_ELDP09", document).Check();
            return new ProcessDocument(TestEnvironment.AppFolder, subReq, document, data, row).Process();
        }

        [Fact]
        public void BuildsSignedEncryptedEnvelope()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><ELDP><Jmeno>Jan Novák</Jmeno></ELDP>");

            XmlDocument govTalk = Build(document, User.Thumbprint, StoreName.My);

            XmlNamespaceManager ns = new XmlNamespaceManager(govTalk.NameTable);
            ns.AddNamespace("g", "http://www.govtalk.gov.uk/CM/envelope");
            // Envelope elements are in the GovTalk namespace, so XPath needs the g prefix;
            // unprefixed names would match nothing and make value throw on null.
            Func<string, string> value = path => govTalk.SelectSingleNode(path, ns).InnerText;
            Assert.Equal("CSSZ_RELDP", value("/g:GovTalkMessage/g:Header/g:MessageDetails/g:Class"));
            Assert.Equal("ID1", value("//g:IDAuthentication/g:SenderID"));
            Assert.Equal("heslo ž", value("//g:IDAuthentication/g:Authentication/g:Value"));
            Assert.Equal("12345678", value("//g:Keys/g:Key[@Type='IC']"));
            // The layers are unwrapped in the reverse of building: base64 to EnvelopedCms, then
            // decryption with the private key from office.pfx, then the inner SignedCms.
            EnvelopedCms envelope = new EnvelopedCms();
            envelope.Decode(Convert.FromBase64String(value("/g:GovTalkMessage/g:Body")));
            envelope.Decrypt(new X509Certificate2Collection(new X509Certificate2(TestEnvironment.DataFile("office.pfx"), "test")));
            SignedCms signed = new SignedCms();
            signed.Decode(envelope.ContentInfo.Content);
            // CheckSignature(true) verifies only the signature, not the certificate chain, so the
            // test certificates need no trusted root.
            signed.CheckSignature(true);
            Assert.Equal(User.Thumbprint, signed.SignerInfos[0].Certificate.Thumbprint);
            // The signed content must be byte for byte the UTF-8 of the document's OuterXml, which
            // includes the XML declaration.
            Assert.Equal(Encoding.UTF8.GetBytes(document.OuterXml), signed.ContentInfo.Content);
        }

        [Theory]
        [InlineData(false, "Certifikát uživatele 00 není v úložišti My.")]
        [InlineData(true, "nemá soukromý klíč")]
        public void RefusesUserCertificateMissingOrWithoutKey(bool present, string message)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml("<ELDP/>");
            // The office's certificate stands in for a user's certificate whose key is not there.
            ProcessDocumentException ex = Assert.Throws<ProcessDocumentException>(
                () => Build(document, present ? Office.Thumbprint : "00", present ? StoreName.AddressBook : StoreName.My));
            // Only part of the message is checked. For the missing case it names the thumbprint 00
            // and the store My; for the keyless case only the phrase about the private key is
            // needed.
            Assert.Contains(message, ex.Message);
        }
    }
}
