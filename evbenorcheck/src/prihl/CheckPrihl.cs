/*
 * Implements the check as an unconditional pass, returning true with an empty errorMsg.
 */
using System.Xml;

namespace evbenor.check.prihl {
    public class CheckPrihl : IEvbenorCheck {
        public bool CheckDocument(XmlDocument document, out string errorMsg) {
            errorMsg = "";
            return true;
        }
    }
}
