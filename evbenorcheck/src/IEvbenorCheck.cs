/*
 * Contract for validators that judge an XML document and explain any rejection through errorMsg.
 */
using System.Xml;

namespace evbenor.check {
    public interface IEvbenorCheck {
        bool CheckDocument(XmlDocument document, out string errorMsg);
    }
}
