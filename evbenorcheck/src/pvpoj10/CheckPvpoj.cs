/*
 * Never reads the document and always succeeds with an empty errorMsg, even for null input.
 */
using System.Xml;
namespace evbenor.check.pvpoj10 {
    public class CheckPvpoj : IEvbenorCheck {

        public bool CheckDocument(XmlDocument document, out string errorMsg) {
            errorMsg = string.Empty;
            return true;
        }
    }
}
