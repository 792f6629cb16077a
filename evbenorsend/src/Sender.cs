/*
 * Drives one HTTP exchange sequence for a document. ProcessSend posts the document, and while the
 * reply is a submit acknowledgement it waits the poll interval and posts a SubmissionPoll template
 * to the returned endpoint. It then sends DeleteRequest templates until deletion is no longer
 * acknowledged. Each SendDoc stores the parsed reply in _response, which decides the next step.
 * Exception, response, begin and end events are marshalled to the form with Invoke, while
 * SendEvent fires on the calling thread. Stop sets a lock-guarded flag that the polling loop
 * checks.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Threading;
using evbenor.settings;

namespace evbenor.send
{
  public class Sender
  {
    private XmlDocument _doc;
    private string _url;
    private int _docID;
    private Response _response;
    private string _templateFolder;
    private string _appFolder;
    private FrmSend _frm;

    /// <summary>
    /// Guards _cancel, which Stop may set from another thread while the polling loop reads it.
    /// </summary>
    private object _lock = new object();
    private bool _cancel = false;

    internal event SendEventHandler SendEvent;
    internal event SendExceptionHandler SendException;
    internal event SendResponseHandler SendResponse;
    internal event SendBeginHandler SendBegin;
    internal event SendEndHandler SendEnd;

    public Sender(FrmSend frm, int docID, XmlDocument doc, string url, string appFolder)
    {
      _frm = frm;
      _doc = doc;
      _url = url;
      _docID = docID;
      _appFolder = appFolder;
      _templateFolder = SendHelper.GetTemplateFolder(appFolder);
    }

    /// <summary>
    /// Status messages are raised directly on the caller's thread, unlike the other events below,
    /// which go through the form.
    /// </summary>
    private void OnSendEvent(int ID, string msg)
    {
      if (SendEvent != null)
      {
       SendEvent(ID, msg); 
      }
    }

    private void OnSendException(int ID, Exception ex)
    {
      if (SendException != null)
      {
        // Invoke is synchronous, so the sending thread waits until the form's handler returns.
        _frm.Invoke(SendException, new object[] { ID, ex });
      }
    }

    private void OnSendResponse(int ID, ResponseData response)
    {
      if (SendResponse != null)
      {
        _frm.Invoke(SendResponse, new object[] { ID, response });
      }
    }

    private void OnSendBegin()
    {
      if (SendBegin != null)
      {
        _frm.Invoke(SendBegin);
      }
    }

    private void OnSendEnd()
    {
      if (SendEnd != null)
      {
        _frm.Invoke(SendEnd);
      }
    }

    /// <summary>
    /// Poll and delete templates both get the class and correlation ID echoed from the latest
    /// reply.
    /// </summary>
    private void SetSubmissionPoll(XmlDocument doc, string classID, string correlationID)
    {
      SendHelper.SetDocClassName(doc, classID);
      SendHelper.SetDocCorrelationID(doc, correlationID);
    }

    /// <summary>
    /// Returns null when the template is not in the template folder.
    /// </summary>
    private XmlDocument LoadDoc(string docName)
    {
      string subreqName = Path.Combine(_templateFolder, docName);
      if(File.Exists(subreqName))
      {
        XmlDocument doc = new XmlDocument();
        doc.Load(subreqName);
        return doc;
      }
      return null;
    }

    /// <summary>
    /// On success this replaces _response. If the request or XML parse throws, the exception
    /// propagates and _response keeps its earlier value. The finally block always sends an empty
    /// status message.
    /// </summary>
    private void SendDoc(XmlDocument doc, string url, string info)
    {
      try
      {
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
        req.Method = "POST";
        req.ContentType = "text/xml";
        // Timeout is in milliseconds: 300000 is five minutes for the request and the wait for a
        // response.
        req.Timeout = 300000;
        //proxy
        EvbenorSettings settings = new EvbenorSettings();
        // A setting of 1 builds a proxy from the configured address, port and optional
        // credentials. A setting of 2, or any other positive value, attaches a WebProxy with no
        // address. A setting of 0 leaves the request's default proxy untouched.
        if (settings.UseProxyServer > 0)
        {
          WebProxy proxy = new WebProxy{Address = null};
          switch (settings.UseProxyServer)
          {
            case 1:
              if (settings.ProxyAddress.Length > 0)
              {
                proxy.Address = new Uri(String.Format("http://{0}:{1}", settings.ProxyAddress, settings.ProxyPort));
              }
              if (settings.ProxyName.Length > 0)
              {
                proxy.Credentials = new NetworkCredential(settings.ProxyName, settings.ProxyPwd);
              }
              break;
            case 2:
              proxy.Address = null;
              break;
          }
          req.Proxy = proxy;
        }
        OnSendEvent(_docID, String.Format(Resources.SendingText, info));
        // Disposing the writer closes the request stream, which completes the body before
        // GetResponse is called.
        using (StreamWriter sw = new StreamWriter(req.GetRequestStream()))
        {
          doc.Save(sw);
        }
        OnSendEvent(_docID, Resources.WaitingForResponse);
        using (var resp = req.GetResponse())
        {
          Stream respStream = resp.GetResponseStream();
          string stringResponse = "";
          // The body is decoded as UTF-8 regardless of any charset the server declares.
          using (StreamReader reader = new StreamReader(respStream, Encoding.UTF8))
          {
            stringResponse = reader.ReadToEnd();
          }
          XmlDocument xresp = new XmlDocument();
          xresp.LoadXml(stringResponse);
          Response r = new Response(xresp);
          _response = r;
          // Every property is evaluated here, so each one rescans the reply before the form
          // receives it.
          OnSendResponse(_docID, new ResponseData(r.ResponseType, r.CorrelationID, r.PollInterval, r.ResponseEndPoint, r.ErrorMessage));
        }
      }
      finally
      {
        OnSendEvent(_docID, "");
      }
    }

    public void Stop()
    {
      lock (_lock)
      {
        _cancel = true;
      }
    }

    /// <summary>
    /// Blocks for the whole exchange, including each poll sleep and request. Every path, including
    /// errors and early returns, raises SendEnd through the finally block.
    /// </summary>
    public void ProcessSend()
    {
      lock (_lock)
      {
        _cancel = false;
      }
      OnSendBegin();
      try
      {
        SendDoc(_doc, _url, "dokument");
        if (_response.ResponseType == ResponseType.SubmitError)
        {
          return;
        }
        bool cancel = false;
        // Cancellation is checked only after a poll round trip, so Stop takes effect after the
        // current sleep and request finish. A PollInterval of 0 polls without waiting.
        while (_response.ResponseType == ResponseType.SubmitAcknowledgement && !cancel)
        {
          Thread.Sleep(TimeSpan.FromSeconds(_response.PollInterval));
          XmlDocument subpoll = LoadDoc("SubmissionPoll.xml");
          SetSubmissionPoll(subpoll, _response.Class, _response.CorrelationID);
          SendDoc(subpoll, _response.ResponseEndPoint, "požadavek na zjištění stavu");
          lock (_lock)
          {
            cancel = _cancel;
          }
        }
        // On an error reply or after Stop, the delete request is skipped.
        if (_response.ResponseType == ResponseType.SubmitError || _cancel)
        {
          return;
        }
        // The delete request is sent at least once and repeated after the poll interval while the
        // reply is DeleteAcknowledgement. Stop is not consulted in this loop.
        do
        {
          XmlDocument subreq = LoadDoc("DeleteRequest.xml");
          SetSubmissionPoll(subreq, _response.Class, _response.CorrelationID);
          SendDoc(subreq, _response.ResponseEndPoint, "požadavek na ukončení transakce");
          if (_response.ResponseType == ResponseType.DeleteAcknowledgement)
          {
            Thread.Sleep(TimeSpan.FromSeconds(_response.PollInterval));
          }
        }
        while (_response.ResponseType == ResponseType.DeleteAcknowledgement);
      }
      catch (Exception e)
      {
        // Exceptions are reported to the form rather than rethrown, so the caller of ProcessSend
        // never sees them.
        OnSendException(_docID, e);
      }
      finally
      {
        OnSendEnd();
      }
    }

    /// <summary>
    /// Sends the document once with no polling or delete step. The single reply reaches the form
    /// only through the SendResponse event.
    /// </summary>
    public void ProcessDataRequest()
    {
      lock (_lock)
      {
        _cancel = false;
      }
      OnSendBegin();
      try
      {
        SendDoc(_doc, _url, "dokument");
        if (_response.ResponseType == ResponseType.SubmitError)
        {
          return;
        }     
      } 
      catch (Exception e)
      {
        OnSendException(_docID, e);
      }
      finally
      {
        OnSendEnd();
      }
    }
  }
}
