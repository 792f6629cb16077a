using System;
using System.IO;
using System.Xml;
using System.Data;

using evbenor.settings;
using evbenor.view;

namespace evbenor.send
{

    /// <summary>
    /// Trida slouzici k vytvoreni cele odesilane zpravy vcetne
    /// podepsane datove casti.
    /// </summary>
    public class SubmissionRequest
    {

        private string _templateFolder;

        private dsEVBENOR _data;
        private DataRow _selRow;

        public SubmissionRequest(string appFolder, dsEVBENOR data, DataRow selRow)
        {
            _data = data;
            _selRow = selRow;
            _templateFolder = appFolder;
            
            if (_templateFolder[_templateFolder.Length - 1] == Path.DirectorySeparatorChar)
                _templateFolder = _templateFolder.Remove(_templateFolder.Length - 1, 1);

            // Same parent-folder derivation as SendHelper.GetTemplateFolder, done inline. For
            // example, "C:\App\bin" gives "C:\App\Xml".
            _templateFolder = _templateFolder.Remove(_templateFolder.LastIndexOf(Path.DirectorySeparatorChar), _templateFolder.Length - _templateFolder.LastIndexOf(Path.DirectorySeparatorChar));

            _templateFolder = Path.Combine(_templateFolder, "Xml");
        }

        private void SetSenderDetails(XmlDocument doc)
        {
            // Both values are looked up by the userName of the selected row. The stored password
            // is protected for the current user and is unprotected before it goes into the envelope.
            SendHelper.SetDocSenderDetails(doc, 
                SendHelper.GetUserValue(_data, "identEVBENOR", _selRow["userName"].ToString()), 
                EvbenorSettings.UnprotectPassword(SendHelper.GetUserValue(_data, "pwdEVBENOR", _selRow["userName"].ToString()))
                );
            
        }

        private void SetKeys(XmlDocument doc)
        {
            // Key type and value come from the same tblDocs row, the one matching docType.
            SendHelper.SetGovTalkKey(doc, 
                SendHelper.GetDocValue(_data, "keyType", _selRow["docType"].ToString()),
                SendHelper.GetDocValue(_data, "keyValue", _selRow["docType"].ToString()));
        }

        /// <summary>
        /// Metoda zajistuje nacteni sablony datove casti dle typu odesilaneho
        /// souboru Submission Request.
        /// </summary>
        /// <returns>Vrací kompletně vytvořený dokument submission request. 
        /// Případně vyvolá výjimky na straně 
        /// elementu xml document Load().</returns>
        private XmlDocument LoadSubmissionRequest()
        {
            XmlDocument doc = new XmlDocument();
            // With a null resolver, external DTDs and entities in the template are not fetched.
            doc.XmlResolver = null;
            doc.Load(Path.Combine(_templateFolder, "SubmissionRequest.xml"));
            // The class must be set after Load and before sending, because the template's Class
            // element is overwritten in place.
            SendHelper.SetDocClassName(doc, SendHelper.GetDocValue(_data, "docClass", _selRow["docType"].ToString()));
            SetSenderDetails(doc);
            SetKeys(doc);
            return doc;
        }


        public XmlDocument Load()
        {
            return LoadSubmissionRequest();
        }
    }
}
