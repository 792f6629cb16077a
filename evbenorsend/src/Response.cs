/*
 * ResponseData is a value snapshot of one reply that Sender passes through its events. Response
 * wraps a parsed reply and derives its type, class, correlation ID, poll interval and endpoint
 * from the message-details element found by SendHelper.GetMessageDetails. It takes error text from
 * the root's GovTalkDetails child. No property caches anything, so each read rescans the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace evbenor.send
{
  public struct ResponseData
  {
    public ResponseType Status;
    public string CorrelationID;
    public string ErrorMessage;
    public int PollInterval;
    public string EndPoint;

    public ResponseData(ResponseType status, string correlationID, int pollInterval, string endPoint, string errorMessage)
    {
      Status = status;
      CorrelationID = correlationID;
      ErrorMessage = errorMessage;
      PollInterval = pollInterval;
      EndPoint = endPoint;
    }

    /// <summary>
    /// Leaves ErrorMessage as an empty string rather than null.
    /// </summary>
    public ResponseData(ResponseType status, string correlationID, int pollInterval, string endPoint)
    {
      Status = status;
      CorrelationID = correlationID;
      ErrorMessage = "";
      PollInterval = pollInterval;
      EndPoint = endPoint;
    }
  }

  public class Response
  {
    private readonly XmlDocument _resp;
    public Response(XmlDocument response)
    {
      _resp = response;
    }

    /// <summary>
    /// Only direct children of the root are searched, and the first element named GovTalkDetails
    /// wins.
    /// </summary>
    private XmlElement GetErrors()
    {
      XmlElement root = _resp.DocumentElement;
      foreach (XmlElement child in root)
      {
        if (child.Name.Equals("GovTalkDetails"))
        {
          return child;
        }
      }
      return null;
    }

    private XmlElement GetBody()
    {
      XmlElement root = _resp.DocumentElement;
      foreach (XmlElement child in root)
      {
        if (child.Name.Equals("Body"))
        {
          return child;
        }
      }
      return null;
    }

    private string GetErrorDescr(XmlElement error, string nodeName)
    {
      foreach (XmlElement element in error)
      {
        if (element.Name.Equals(nodeName))
        {
          return element.InnerXml;
        }
      }
      return "";
    }

    /// <summary>
    /// Returns the whole GovTalkDetails element as markup, and only when the reply classifies as
    /// SubmitError. It returns an empty string for every other type or when the element is absent.
    /// </summary>
    public string ErrorMessage
    {
      get
      {
        if (ResponseType != ResponseType.SubmitError)
        {
          return string.Empty;
        }
        XmlElement error = GetErrors();
        if (error != null)
        {
          return error.OuterXml;
        }
        return string.Empty;
      }
    }

    /// <summary>
    /// Missing message details or an unrecognised qualifier both yield SubmitError. A qualifier of
    /// "response" yields SubmitResponse for "submit", List for "list" and DeleteResponse for any
    /// other function. A qualifier of "acknowledgement" yields SubmitAcknowledgement for "submit"
    /// and DeleteAcknowledgement otherwise. Name and value comparisons are case-sensitive.
    /// </summary>
    public ResponseType ResponseType
    {
      get
      {
        var details = SendHelper.GetMessageDetails(_resp);
        if (details == null)
        {
          return ResponseType.SubmitError;
        }
        string qualifier = "";
        string function = "";
        // If Qualifier or Function appears more than once, the last occurrence overwrites earlier
        // ones.
        foreach (XmlElement node in details)
        {
          if (node.Name.Equals("Qualifier"))
          {
            qualifier = node.InnerXml;
          }

          if (node.Name.Equals("Function"))
          {
            function = node.InnerXml;
          }
        }
        switch(qualifier)
        {
          case "error":
            return ResponseType.SubmitError;
          case "response":
            if (function.Equals("submit"))
            {
              return ResponseType.SubmitResponse;
            }
            if (function.Equals("list"))
            {
              return ResponseType.List;
            }
            return ResponseType.DeleteResponse;
          case "acknowledgement":
            if (function.Equals("submit"))
            {
              return ResponseType.SubmitAcknowledgement;
            }
            return ResponseType.DeleteAcknowledgement;
        }
        return ResponseType.SubmitError;
      }
    }

    public string Class
    {
      get
      {
        var details = SendHelper.GetMessageDetails(_resp);
        if (details != null)
        {
          foreach (XmlElement node in details)
          {
            if (node.Name.Equals("Class"))
            {
              return node.InnerXml;
            }
          }
        }
        return "";
      }
    }

    public string CorrelationID
    {
      get
      {
        var details = SendHelper.GetMessageDetails(_resp);
        if (details != null)
        {
          foreach (XmlElement node in details)
          {
            if (node.Name.Equals("CorrelationID"))
            {
              return node.InnerXml;
            }
          }
        }
        return "";
      }
    }

    /// <summary>
    /// The interval comes from the PollInterval attribute on ResponseEndPoint, not from a separate
    /// element. PollInterval="10" gives 10, while a non-numeric value makes Convert.ToInt32 throw
    /// FormatException.
    /// </summary>
    public int PollInterval
    {
      get
      {
        var details = SendHelper.GetMessageDetails(_resp);
        if (details != null)
        {
          foreach (XmlElement node in details)
          {
            if (node.Name.Equals("ResponseEndPoint"))
            {
              // A missing attribute gives an empty string, which is read as 0.
              string interval = node.GetAttribute("PollInterval");
              return interval.Length == 0 ? 0 : Convert.ToInt32(interval);
            }
          }
        }
        return 0;
      }
    }

    /// <summary>
    /// Sender uses this inner text as the URL for the next poll or delete request.
    /// </summary>
    public string ResponseEndPoint
    {
      get
      {
        var details = SendHelper.GetMessageDetails(_resp);
        if (details != null)
        {
          foreach (XmlElement node in details)
          {
            if (node.Name.Equals("ResponseEndPoint"))
            {
              return node.InnerXml;
            }
          }
        }
        return "";
      }
    }
  }
}
