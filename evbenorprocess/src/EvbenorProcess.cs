/*
 * Turns a document into the signed and encrypted Body of a submission envelope. ProcessDocument
 * finds three things in the current user's stores: the user's certificate, its private key and the
 * document type's certificate. It signs the document's UTF-8 XML as CMS with SHA-256 and encrypts
 * the result for the document type's certificate. The result goes into the envelope as Base64, and
 * GovTalk then returns that envelope. A failed lookup returns false with a message and leaves
 * GovTalk unchanged.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security;
using MX = Mono.Security.X509;

namespace evbenor.process
{
    /// <summary>
    /// Signs the document with the user's certificate, encrypts it for the document type's
    /// certificate and puts it Base64 into the envelope's Body.
    /// </summary>
    public class EvbenorProcess : IEvbenorProcess
    {
        /// <summary>
        /// Set only on success, to the same subReq that was passed in and then changed in place.
        /// </summary>
        private XmlDocument _govTalk;

        public XmlDocument GovTalk
        {
            get { return _govTalk; }
        }

        public bool ProcessDocument(string appFolder, XmlDocument subReq, XmlDocument document, DocumentInfo docInfo, out string message)
        {
            // Each store number is cast to StoreName, for example 5 to StoreName.My. Each lookup
            // failure returns before any signing starts.
            X509Certificate2 userCert = FindCertificate(docInfo.UserCertHash, (StoreName)docInfo.UserCertStore);
            if (userCert == null)
            {
                message = String.Format("Certifikát uživatele {0} není v úložišti {1}.", docInfo.UserCertHash, (StoreName)docInfo.UserCertStore);
                return false;
            }
            RSA userKey = FindPrivateKey(userCert, (StoreName)docInfo.UserCertStore);
            if (userKey == null)
            {
                message = String.Format("Certifikát uživatele {0} nemá soukromý klíč.", docInfo.UserCertHash);
                return false;
            }
            X509Certificate2 docCert = FindCertificate(docInfo.DocCertHash, (StoreName)docInfo.DocCertStore);
            if (docCert == null)
            {
                message = String.Format("Certifikát typu žádosti {0} není v úložišti {1}.", docInfo.DocCertHash, (StoreName)docInfo.DocCertStore);
                return false;
            }

            // Mono's SignedCms signs only with a key the certificate itself carries, so the
            // signature is made with BouncyCastle.
            Org.BouncyCastle.X509.X509Certificate signer = DotNetUtilities.FromX509Certificate(userCert);
            CmsSignedDataGenerator generator = new CmsSignedDataGenerator();
            generator.AddSigner(DotNetUtilities.GetRsaKeyPair(userKey).Private, signer, CmsSignedGenerator.DigestSha256);
            generator.AddCertificate(signer);
            // The true argument puts the document itself inside the signed data, together with the
            // signer's certificate added above.
            byte[] signed = generator.Generate(new CmsProcessableByteArray(Encoding.UTF8.GetBytes(document.OuterXml)), true).GetEncoded();

            EnvelopedCms envelope = new EnvelopedCms(new ContentInfo(signed));
            envelope.Encrypt(new CmsRecipient(docCert));

            // The Body child of the root, in the root's own namespace, must exist; its text
            // becomes the Base64 of the DER-encoded envelope.
            subReq.DocumentElement["Body", subReq.DocumentElement.NamespaceURI].InnerText = Convert.ToBase64String(envelope.Encode());
            _govTalk = subReq;
            message = String.Empty;
            return true;
        }

        private static X509Certificate2 FindCertificate(string hash, StoreName storeName)
        {
            X509Store store = new X509Store(storeName, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            // validOnly is false, so expired or unverifiable certificates are still found; when
            // several match, the first one is used.
            X509Certificate2Collection found = store.Certificates.Find(X509FindType.FindByThumbprint, hash, false);
            store.Close();
            return found.Count > 0 ? found[0] : null;
        }

        /// <summary>
        /// Mono's X509Store hands out certificates without their keys; the key that
        /// certmgr -importKey saved is found through Mono's own store.
        /// </summary>
        private static RSA FindPrivateKey(X509Certificate2 cert, StoreName storeName)
        {
            // Mono's store is opened by the StoreName's name, such as "My". A certificate matches
            // only if it carries a full RSA key and its DER bytes equal those of cert.
            foreach (MX.X509Certificate x in MX.X509StoreManager.CurrentUser.Open(storeName.ToString(), false).Certificates)
            {
                RSACryptoServiceProvider key = x.RSA as RSACryptoServiceProvider;
                if (key != null && !key.PublicOnly && x.RawData.SequenceEqual(cert.RawData))
                {
                    return key;
                }
            }
            return null;
        }
    }
}
