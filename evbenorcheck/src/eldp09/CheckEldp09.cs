/*
 * Accepts every XML document without condition and always sets errorMsg to an empty string.
 */
using System.Xml;

namespace evbenor.check.eldp09 {
    public class CheckEldp09 : IEvbenorCheck {
        public bool CheckDocument(XmlDocument document, out string errorMsg) {
            errorMsg = "";
            return true;
        }
    }
}
