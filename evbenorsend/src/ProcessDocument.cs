/*
 * Runs a pluggable processing module for the selected document row. The constructor derives the
 * template folder from the application folder. Process then looks up the row's docType in tblDocs
 * to find the document class and reads the processModule element from the template "<class>.xml".
 * It loads the named assembly from the application folder and creates the named type, then passes
 * certificate data from tblDocs and tblUsers to that module. Any lookup, parse, load or processing
 * failure surfaces as an exception, so callers get either the module's GovTalk document or a
 * throw.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;
using evbenor.process;
using evbenor.view;

namespace evbenor.send
{  
    public class ProcessDocument 
    {
      private readonly string _appFolder;
      private readonly string _templateFolder;
      private readonly XmlDocument _subReq;
      private readonly XmlDocument _document;
      private readonly dsEVBENOR _data;
      private readonly DataRow _selRow;

      public ProcessDocument(string appFolder, XmlDocument subReq, XmlDocument document, dsEVBENOR data, DataRow selRow)
      {
        _subReq = subReq;
        _document = document;
        _data = data;
        _selRow = selRow;

        _appFolder = appFolder;
        _templateFolder = _appFolder;

        // A trailing directory separator is removed first so that the next step strips the last folder name
        // rather than an empty segment.
        if (_templateFolder[_templateFolder.Length - 1] == Path.DirectorySeparatorChar)
          _templateFolder = _templateFolder.Remove(_templateFolder.Length - 1, 1);
        // Drops the last path segment, so templates live in an "Xml" folder beside the application
        // folder; for "C:\App\Bin\" this yields "C:\App\Xml". A path without any separator makes
        // LastIndexOf return -1 and Remove throw.
        _templateFolder = _templateFolder.Remove(_templateFolder.LastIndexOf(Path.DirectorySeparatorChar), _templateFolder.Length - _templateFolder.LastIndexOf(Path.DirectorySeparatorChar));
        _templateFolder = Path.Combine(_templateFolder, "Xml");        
      }

      /// <summary>
      /// Rows.Find searches by the table's primary key, so key must be a docType value. A missing
      /// row throws with the DocTypeNotSelected text. A DBNull cell comes back as an empty string.
      /// </summary>
      private string GetDocValue(string colName, string key)
      {
        DataRow drDoc = _data.tblDocs.Rows.Find(key);
        if (drDoc == null)
        {
          throw new NullReferenceException(Resources.DocTypeNotSelected);
        }
        return drDoc[colName].ToString();
      }

      /// <summary>
      /// Same lookup against tblUsers keyed by user name. A missing user throws with the
      /// UserNotSelected text.
      /// </summary>
      private string GetUserValue(string colName, string key)
      {
        DataRow drUser = _data.tblUsers.Rows.Find(key);
        if (drUser == null)
        {
          throw new NullReferenceException(Resources.UserNotSelected);
        }
        return drUser[colName].ToString();
      }

      /// <summary>
      /// Both outputs stay null when the template has no processModule element under its root, and
      /// become empty when an attribute is absent. Process rejects either case. XDocument.Load
      /// throws if the template file does not exist.
      /// </summary>
      private void GetProcessModuleName(string template, out string modName, out string modType)
      {
        modName = null;
        modType = null;
        XDocument docXmlTempl = XDocument.Load(template);
        XElement tmplRoot = docXmlTempl.Root;
        XElement tmplProcModule = tmplRoot.Element("processModule");
        if (tmplProcModule != null)
        {
          modName = tmplProcModule.Attribute("name") != null ? tmplProcModule.Attribute("name").Value : String.Empty;
          modType = tmplProcModule.Attribute("type") != null ? tmplProcModule.Attribute("type").Value : String.Empty;
        }
      }

      /// <summary>
      /// GetType with throwOnError true throws for an unknown type name rather than returning null.
      /// CreateInstance needs a parameterless constructor, and the cast throws if the type does not
      /// implement IEvbenorProcess.
      /// </summary>
      private IEvbenorProcess LoadProcessModule(string modName, string modType)
      {
        Assembly a = Assembly.LoadFrom(modName);
        Type t = a.GetType(modType, true);
        return (IEvbenorProcess)Activator.CreateInstance(t);    
      }

      public XmlDocument Process()
      {
        string modName;
        string modType;
        // The template name is the document class plus ".xml". For a docClass of "A" this loads
        // "<templateFolder>\A.xml".
        GetProcessModuleName(Path.Combine(_templateFolder, String.Concat(GetDocValue("docClass", _selRow["docType"].ToString()), ".xml")), out modName, out modType);
        if (String.IsNullOrEmpty(modName))
        {
          throw new ArgumentNullException("ProcessModuleName", Resources.ParameterNotDefined);
        }
        if (String.IsNullOrEmpty(modType))
        {
          throw new ArgumentNullException("ProcessModuleType", Resources.ParameterNotDefined);
        }

        // The module file name is resolved against the application folder, not the template
        // folder.
        IEvbenorProcess proc = LoadProcessModule(Path.Combine(_appFolder, modName), modType);

        string message;
        // int.Parse throws FormatException when certStore is empty or non-numeric, which includes
        // a DBNull cell read as an empty string.
        DocumentInfo docInfo = new DocumentInfo
                                 {
                                   DocClass = GetDocValue("docClass", _selRow["docType"].ToString()),
                                   DocCertHash = GetDocValue("certHash", _selRow["docType"].ToString()),
                                   DocCertStore = int.Parse(GetDocValue("certStore", _selRow["docType"].ToString())),
                                   UserCertHash = GetUserValue("certHash", _selRow["userName"].ToString()),
                                   UserCertStore = int.Parse(GetUserValue("certStore", _selRow["userName"].ToString()))
                                 };

        // A false result is turned into ProcessDocumentException carrying the module's own
        // message. The GovTalk output is read only on success.
        if (!proc.ProcessDocument(_appFolder, _subReq, _document, docInfo, out message))
        {
          throw new ProcessDocumentException(message);
        }

        return proc.GovTalk;
      }   
  }

  /// <summary>
  /// Derives from InvalidOperationException, so handlers catching that base type also catch
  /// processing failures. It provides the usual constructor set, including the serialization one.
  /// </summary>
  public class ProcessDocumentException : InvalidOperationException
  {
    public ProcessDocumentException()
    {
    }

    public ProcessDocumentException(string message)
      : base(message)
    {
    }

    public ProcessDocumentException(string message, Exception inner)
      : base(message, inner)
    {
    }

    protected ProcessDocumentException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}
