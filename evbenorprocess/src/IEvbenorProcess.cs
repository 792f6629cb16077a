using System.Xml;

namespace evbenor.process
{
    /// <summary>
    /// A plug-in that turns a document into the envelope posted to the gateway.
    /// </summary>
    public interface IEvbenorProcess
    {
        /// <summary>
        /// Returns true when the envelope was built; message says why not otherwise.
        /// </summary>
        bool ProcessDocument(string appFolder, XmlDocument subReq, XmlDocument document, DocumentInfo docInfo, out string message);

        /// <summary>
        /// The envelope built by the last successful ProcessDocument call.
        /// </summary>
        XmlDocument GovTalk { get; }
    }
}
