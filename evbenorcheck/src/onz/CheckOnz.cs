/*
 * Passes every document: CheckDocument ignores its input and reports no error text.
 */
using System.Xml;

namespace evbenor.check.onz {
    public class CheckOnz : IEvbenorCheck {
        public bool CheckDocument(XmlDocument document, out string errorMsg) {
            errorMsg = "";
            return true;
        }
    }
}
