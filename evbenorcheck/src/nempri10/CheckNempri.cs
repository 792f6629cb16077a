/*
 * Accepts any XML document without inspecting it, returning true with string.Empty as errorMsg.
 */
using System.Xml;
namespace evbenor.check.nempri10 {
    public class CheckNempri : IEvbenorCheck {
        public bool CheckDocument(XmlDocument document, out string errorMsg) {
            errorMsg = string.Empty;
            return true;
        }
    }
}
