/*
 * Accepts every document with an empty errorMsg after reading its root element.
 */
using System.Xml;

namespace evbenor.check.reldp {
    public class CheckRELDP : IEvbenorCheck {
        public bool CheckDocument(XmlDocument document, out string errorMsg) {
            errorMsg = "";
            // Reading DocumentElement dereferences document, so a null argument throws
            // NullReferenceException here.
            XmlElement rootElement = document.DocumentElement;
            return true;
        }
    }
}
