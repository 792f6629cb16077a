using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using System.IO;
using Quadavex.Security;
using System.Windows.Forms;

using evbenor.view;

namespace evbenor.send
{
    /// <summary>
    /// Pomocna trida obsahujici metody pouzivane ve skupine trid 
    /// obsluhujicich odesilani do UPVS.
    /// </summary>
    internal class SendHelper
    {
        /// <summary>
        /// Privatni konstruktor zamezujici vytvoreni instance.
        /// </summary>
        private SendHelper() { }

        /// <summary>
        /// Metoda pro ziskani hodnoty z tabulky "tblDocs" v ramci
        /// DataSetu dsEVBENOR.
        /// </summary>
        /// <param name="data">Instance DataSetu dsEVBENOR</param>
        /// <param name="colName">nazev sloupce pro vracenou hodnotu
        /// vraci hodnotu ve forme retezce</param>
        /// <param name="key">hodnota dle ktere se pro vybrany sloupec
        /// hleda radek v tabulce tblDocs obsahujici pozadavany zaznam</param>
        /// <returns>retezec obsahujici hodnotu ve sloupci 
        /// ColName nalezene dle key radky v tabulce tblDocs.</returns>
        internal static string GetDocValue(dsEVBENOR data, string colName, string key)
        {
            // Rows.Find searches by the primary key of tblDocs, so the key must match that key
            // column's type. A missing row becomes an exception rather than a null return.
            DataRow row = data.tblDocs.Rows.Find(key);

            if (row == null)
            {
                throw new NullReferenceException(evbenor.send.Resources.DocumentTypeNotFound);
            }

            // A DBNull cell turns into an empty string here, not null, so callers cannot tell an
            // empty value from a missing one.
            return row[colName].ToString();
        }

        /// <summary>
        /// Metoda pro ziskani hodnoty z tabulky "tblUsers" v ramci
        /// DataSetu dsEVBENOR.
        /// </summary>
        /// <param name="data">Instance DataSetu dsEVBENOR</param>
        /// <param name="colName">nazev sloupce pro vracenou hodnotu
        /// vraci hodnotu ve forme retezce</param>
        /// <param name="key">hodnota dle ktere se pro vybrany sloupec
        /// hleda radek v tabulce tblUsers obsahujici pozadavany zaznam</param>
        /// <returns>retezec obsahujici hodnotu ve sloupci 
        /// ColName nalezene dle key radky v tabulce tblUsers.</returns>
        internal static string GetUserValue(dsEVBENOR data, string colName, string key)
        {
            // Looks up the user by the tblUsers primary key. A user missing from the configuration
            // stops the whole build with an exception.
            DataRow row = data.tblUsers.Rows.Find(key);

            if (row == null)
            {
                throw new NullReferenceException(evbenor.send.Resources.UserNotFound);
            }

            return row[colName].ToString();
        }

        /// <summary>
        /// Najde v dokumentu element GovTalkDetails
        /// </summary>
        /// <param name="doc">Instance v miste nacteneho dokumentu SubmissionRequest</param>
        /// <returns>Element GovTalkDetails</returns>
        internal static XmlElement GetGovTalkDetails(XmlDocument doc)
        {
            // Only the direct children of the root are scanned. A GovTalkDetails nested deeper is
            // not found, and the method then returns null.
            XmlElement root = doc.DocumentElement;
            // Casting each child to XmlElement assumes the root holds only elements. A comment or
            // text node directly under the root throws InvalidCastException.
            foreach (XmlElement el in root)
            {
                if (el.Name.Equals("GovTalkDetails"))
                {
                    // Name includes any prefix, so a prefixed element such as "gt:GovTalkDetails"
                    // would not match.
                    return el; 
                }
            }
            return null;
        }

        /// <summary>
        /// Najde v dokumentu element MessageDetails
        /// </summary>
        /// <param name="doc">Instance v miste nacteneho dokumentu SubmissionRequest</param>
        /// <returns>Element MessageDetails</returns>
        internal static XmlElement GetMessageDetails(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            // Searches Header, then MessageDetails, one level at a time. The first match wins, and
            // null comes back if either level is missing.
            foreach (XmlElement el in root)
            {
                if (el.Name.Equals("Header"))
                {
                    foreach (XmlElement inEl in el)
                    {
                        if (inEl.Name.Equals("MessageDetails"))
                        {
                            return inEl;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Najde v dokumentu element "SenderDetails"
        /// </summary>
        /// <param name="doc">Instance v miste nacteneho dokumentu SubmissionRequest</param>
        /// <returns>Element SenderDetails</returns>
        internal static XmlElement GetSenderDetails(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;
            // Same two-level search as GetMessageDetails, but for Header/SenderDetails.
            foreach (XmlElement el in root)
            {
                if (el.Name.Equals("Header"))
                {
                    foreach (XmlElement inEl in el)
                    {
                        if (inEl.Name.Equals("SenderDetails"))
                        {
                            return inEl;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Metoda zajistujici vytvoreni elementu "class" dle
        /// typu dokumentu.
        /// </summary>
        /// <param name="doc">Instance v mist nacteneho dokumentu SubmissionRequest</param>
        /// <param name="className">Hodnota, ktera ma byt nazvem tridy ve verejne casti UPVS</param>
        internal static void SetDocClassName(XmlDocument doc, string className)
        {
            string realClassName;

            // Several dated document type codes share one public class. For example, CSSZ_PVPOJ10
            // through CSSZ_PVPOJ16 are all sent as CSSZ_PVPOJ. Any code not listed passes through
            // unchanged.
            switch (className)
            {
            case "CSSZ_ELDP09":
                realClassName = "CSSZ_RELDP";
                break;

            case "CSSZ_PVPOJ10":
            case "CSSZ_PVPOJ12":
            case "CSSZ_PVPOJ13":
            case "CSSZ_PVPOJ15":
            case "CSSZ_PVPOJ16":
                realClassName = "CSSZ_PVPOJ";
                break;

            case "CSSZ_NEM_PRI15":
            case "CSSZ_NEM_PRI16":
                realClassName = "CSSZ_NEM_PRI";
                break;

            default:
                realClassName = className;
                break;
            }

            // If the template has no Header/MessageDetails, this is null and the foreach throws
            // NullReferenceException.
            XmlElement xmlMessageDetails = GetMessageDetails(doc);
            foreach(XmlElement el in xmlMessageDetails)
            {
                if (el.Name.Equals("Class"))
                {
                    // InnerXml parses the value as markup, so the class name must be well-formed
                    // XML text. Only the first Class element is set.
                    el.InnerXml = realClassName;
                    break;
                }
            }
        }

        /// <summary>
        /// Metoda zajistujici vytvoreni elementu "CorrelationID" pri
        /// dokumentu.
        /// </summary>
        /// <param name="doc">Instance v miste nacteneho dokumentu SubmissionRequest</param>
        /// <param name="correlationID">Id risici kvuli uspesnemu prevzeti v intranetu OSSZ</param>
        internal static void SetDocCorrelationID(XmlDocument doc, string correlationID)
        {
            XmlElement xmlMessageDetails = GetMessageDetails(doc);
            foreach (XmlElement el in xmlMessageDetails)
            {
                if (el.Name.Equals("CorrelationID"))
                {
                    // InnerXml is used here too, so a correlation ID containing "<" or "&" is read
                    // as markup or fails to parse.
                    el.InnerXml = correlationID;
                    break;
                }
            }
        }
        /// <summary>
        /// Metoda zajistujici vytvoreni elementu sity v "SenderDetails"
        /// zahrnuti jmena uzivatelskem identifikatoru a hesle.
        /// </summary>
        /// <param name="doc">Instance v miste nacteneho dokumentu SubmissionRequest</param>
        /// <param name="userID">Identifikator uzivatele</param>
        /// <param name="pwd">Heslo uzivatele</param>
        internal static void SetDocSenderDetails(XmlDocument doc, string userID, string pwd)
        {
            XmlElement xmlSenderDetails = GetSenderDetails(doc);
            foreach (XmlElement authEl in xmlSenderDetails)
            {
                // Every IDAuthentication, SenderID and Value element found is overwritten. Unlike
                // the Class setter, the loop does not stop after the first match.
                if (authEl.Name.Equals("IDAuthentication"))
                {
                    foreach (XmlElement inEl in authEl)
                    {
                        if (inEl.Name.Equals("SenderID"))
                        {
                            // InnerText escapes the value, so any characters in the login or
                            // password are stored literally.
                            inEl.InnerText = userID;
                        }
                        if (inEl.Name.Equals("Authentication"))
                        {
                            foreach (XmlElement inEl2 in inEl)
                            {
                                if (inEl2.Name.Equals("Value"))
                                {
                                    inEl2.InnerText = pwd;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metoda zvlasti pro dokument Request.
        /// V pripade odesilani tohoto dokumentu je mozno si zvolit
        /// zda se ma pouzit Test nebo Production ve zprave ebXML pro
        /// odeslani.
        /// Zda se ma vlozit klic do elemntu Request.
        /// </summary>
        /// <param name="doc">Instance v miste nacteneho dokumentu SubmissionRequest</param>
        /// <param name="keyType">Typ klice.</param>
        /// <param name="keyValue">Hodnota ktera ma byt klicem.</param>
        internal static void SetGovTalkKey(XmlDocument doc, string keyType, string keyValue)
        {
            XmlElement xmlGovTalkDetails = GetGovTalkDetails(doc);
            foreach (XmlElement el in xmlGovTalkDetails)
            {
                if (el.Name.Equals("Keys"))
                {
                    XmlElement keyEl = doc.CreateElement("Key");
                    keyEl.SetAttribute("Type", keyType);
                    // The key value goes in through InnerXml, so it must be well-formed XML
                    // content.
                    keyEl.InnerXml = keyValue;
                    // Replaces the whole content of Keys with the single new Key, so any keys
                    // already in the template are dropped.
                    el.InnerXml = keyEl.OuterXml;
                }
            }
        }

        /// <summary>
        /// Returns the "Xml" folder next to the parent of appFolder. For example, "C:\App\bin\"
        /// becomes "C:\App\bin", then "C:\App", then "C:\App\Xml". An empty string or a path with
        /// no directory separator throws.
        /// </summary>
        internal static string GetTemplateFolder(string appFolder)
        {
            string folder = appFolder;
            
            if (folder[folder.Length - 1] == Path.DirectorySeparatorChar)
                folder = folder.Remove(folder.Length - 1, 1);
            
            folder = folder.Remove(folder.LastIndexOf(Path.DirectorySeparatorChar), folder.Length - folder.LastIndexOf(Path.DirectorySeparatorChar));
            
            folder = Path.Combine(folder, "Xml");
            return folder;
        }
    }
}
