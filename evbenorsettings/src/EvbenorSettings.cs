/*
 * Keeps the program's settings in one ini file under the machine-wide application data folder. The
 * constructor builds the ini, data and documents folder paths, creates any that are missing and
 * fixes the ini file path. Each property then reads or writes one key of that file on every
 * access, passing a default to each read, so nothing is cached and a setter's value is what the
 * next getter returns. Passwords are stored as Base64 of bytes protected for the current Windows
 * user, and reading falls back to decoding plain Base64 text when unprotection fails.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using Quadavex.Security;
using Quadavex.IniFiles;

namespace evbenor.settings
{
    public class EvbenorSettings
    {
        // constructor
        public EvbenorSettings()
        {
            // CommonApplicationData is the same path for every user of the machine, so all users
            // share these folders and this ini file.
            string path = Environment.GetFolderPath(
                                Environment.SpecialFolder.CommonApplicationData);
            path = Path.Combine(path, "Quadavex", "EVBENOR");
            _iniFolder  = Path.Combine(path, "ini");
            _dataFolder = Path.Combine(path, "data");
            _docFolder = Path.Combine(path, "documents");

            // CreateDirectory also creates missing parent folders, so the first run builds the
            // whole path in one call.
            if (!Directory.Exists(_iniFolder))
                Directory.CreateDirectory(_iniFolder);
            if (!Directory.Exists(_dataFolder))
                Directory.CreateDirectory(_dataFolder);
            if (!Directory.Exists(_docFolder))
                Directory.CreateDirectory(_docFolder);

            // Set last; every property below uses this path, so the constructor must finish before
            // any setting is read or written.
            _iniFile = Path.Combine(_iniFolder, _iniFileName);
        }

        private const string _iniFileName = "evbenor.ini";
        private string _iniFile      = String.Empty;
        private string _iniFolder    = String.Empty;
        private string _dataFolder   = String.Empty;
        private string _docFolder    = String.Empty;

        #region folder/file names

        public string IniFolder
        {
            get { return _iniFolder; }
        }
        public string DataFolder
        {
            get { return _dataFolder; }
        }
        public string DocumentsFolder
        {
            get { return _docFolder; }
        }
        public string DataFile
        {
            // Only the path is built here; the file itself is neither checked nor created.
            get { return Path.Combine(_dataFolder, "evbenorData.xml"); }
        }

        #endregion folder/file names

        #region MainForm

        public FormWindowState MainFormState
        {
            get
            {
                // The state is kept as the enum's integer, for example Maximized is written as 2
                // and cast back to Maximized on the next read.
                return (FormWindowState)SimpleIni.ReadInteger(_iniFile, "Main Form",
                                                                 "State", (int)FormWindowState.Normal);
            }
            set
            {
                SimpleIni.WriteInteger(_iniFile, "Main Form", "State", (int)value);
            }
        }
        public int MainFormTop
        {
            get
            {
                // With no stored values the form opens at 10,10 with the sizes below, 480 wide and
                // 320 high.
                return SimpleIni.ReadInteger(_iniFile, "Main Form", "Top", 10);

            }
            set
            {
                SimpleIni.WriteInteger(_iniFile, "Main Form", "Top", value);
            }
        }
        public int MainFormLeft
        {
            get
            {
                return SimpleIni.ReadInteger(_iniFile, "Main Form", "Left", 10);
            }
            set
            {
                SimpleIni.WriteInteger(_iniFile, "Main Form", "Left", value);
            }
        }
        public int MainFormHeight
        {
            get
            {
                return SimpleIni.ReadInteger(_iniFile, "Main Form", "Height", 320);
            }
            set
            {
                SimpleIni.WriteInteger(_iniFile, "Main Form", "Height", value);
            }
        }
        public int MainFormWidth
        {
            get
            {
                return SimpleIni.ReadInteger(_iniFile, "Main Form", "Width", 480);
            }
            set
            {
                SimpleIni.WriteInteger(_iniFile, "Main Form", "Width", value);
            }
        }

        #endregion MainForm

        #region Send Form

        public bool SaveToFile
        {
            // The key is SendToFile, not the property name, so files already written under that
            // key still read correctly.
            get { return SimpleIni.ReadBool(_iniFile, "Send", "SendToFile", true); }
            set { SimpleIni.WriteBool(_iniFile, "Send", "SendToFile", value); }
        }
        public string OutputFolder
        {
            get
            {
                // Without a stored folder, output goes to the user's Personal (Documents) folder.
                return SimpleIni.ReadString(_iniFile, "Send", "OutputFolder",
                                   Environment.GetFolderPath(Environment.SpecialFolder.Personal));
            }
            set
            {
                SimpleIni.WriteString(_iniFile, "Send", "OutputFolder", value);
            }
        }
        public string ServiceAddress
        {
            get
            {
                // The built-in address is used only until one is written under ServiceAddr.
                return SimpleIni.ReadString(_iniFile, "Send", "ServiceAddr",
                    "https://bezpecne.dev.gov.cz/submission");
            }
            set
            {
                SimpleIni.WriteString(_iniFile, "Send", "ServiceAddr", value);
            }
        }

        #endregion Send Form

        #region Sign Form

        // open from an open sign form
        public string LastOpenDocFolder
        {
            // Uses the same Personal-folder default as OutputFolder.
            get {return SimpleIni.ReadString(_iniFile, "Last Opened", "DocFolder",
                            Environment.GetFolderPath(Environment.SpecialFolder.Personal)); }
            set { SimpleIni.WriteString(_iniFile, "Last Opened", "DocFolder", value); }
        }
        
        #endregion Sign Form

        #region Proxy server

        public string ProxyAddress
        {
            get { return SimpleIni.ReadString(_iniFile, "Network Connection", "ProxyAddress", ""); }
            set { SimpleIni.WriteString(_iniFile, "Network Connection", "ProxyAddress", value); }
        }
        public int ProxyPort
        {
            // Port 3128 is returned when no port is stored, even when ProxyAddress is empty.
            get { return SimpleIni.ReadInteger(_iniFile, "Network Connection", "ProxyPort", 3128); }
            set { SimpleIni.WriteInteger(_iniFile, "Network Connection", "ProxyPort", value); }
        }
        public string ProxyName
        {
            get { return SimpleIni.ReadString(_iniFile, "Network Connection", "ProxyName", ""); }
            set { SimpleIni.WriteString(_iniFile, "Network Connection", "ProxyName", value); }
        }
        public string ProxyPwd
        {
            get
            {
                // The setter writes an empty string for a null or empty password, so this read
                // sees the same empty value.
                string stored = SimpleIni.ReadString(_iniFile, "Network Connection", "ProxyPwd", "");
                if (String.IsNullOrEmpty(stored))
                    return Base64.FromBase64(stored, Encoding.UTF8);
                try
                {
                    // Protection is bound to the current user, so a value written by another user
                    // of this shared ini file cannot be unprotected here and falls to the catch
                    // below.
                    byte[] plain = ProtectedData.Unprotect(Convert.FromBase64String(stored),
                                                           null, DataProtectionScope.CurrentUser);
                    return Encoding.UTF8.GetString(plain);
                }
                catch (CryptographicException)
                {
                    // Text saved as plain Base64 of UTF-8 bytes is not DPAPI data, so unprotection
                    // fails here and the value is decoded as that text instead.
                    return Base64.FromBase64(stored, Encoding.UTF8);
                }
                catch (FormatException)
                {
                    // Reached when the stored text is not valid Base64 at all.
                    return Base64.FromBase64(stored, Encoding.UTF8);
                }
            }
            set
            {
                // Null and empty both end up as an empty entry rather than protected bytes.
                string stored = String.Empty;
                if (!String.IsNullOrEmpty(value))
                {
                    byte[] protectedPwd = ProtectedData.Protect(Encoding.UTF8.GetBytes(value),
                                                                null, DataProtectionScope.CurrentUser);
                    // Protected bytes are binary, so they are Base64-encoded to fit in an ini
                    // string.
                    stored = Convert.ToBase64String(protectedPwd);
                }
                SimpleIni.WriteString(_iniFile, "Network Connection", "ProxyPwd", stored);
            }
        }

        /// <summary>
        /// Protects a user's gateway password for the data file as ProxyPwd does: Base64 of the
        /// bytes protected for the current user; an empty password stays empty.
        /// </summary>
        public static string ProtectPassword(string password)
        {
            if (String.IsNullOrEmpty(password))
                return String.Empty;
            // Produces the same format as the ProxyPwd setter, so either value can be read back by
            // UnprotectPassword or the ProxyPwd getter.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password),
                                                                null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Reads a password that ProtectPassword wrote; a value that cannot be unprotected, such as
        /// one saved as Base64 of its UTF-8 text, is read as that text.
        /// </summary>
        public static string UnprotectPassword(string stored)
        {
            try
            {
                // Reverses ProtectPassword: Base64 text to protected bytes, unprotected for the
                // current user, then UTF-8 bytes to text.
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored),
                                                                       null, DataProtectionScope.CurrentUser));
            }
            catch (CryptographicException)
            {
                // Gives the same fallback as ProxyPwd, so a password saved as Base64 text by
                // another user or as plain Base64 still reads.
                return Base64.FromBase64(stored, Encoding.UTF8);
            }
        }

        public int UseProxyServer
        {
            get
            {
                // Stored under the ConnectionType key as an integer, 0 when absent, although the
                // property name reads like a yes/no switch.
                return SimpleIni.ReadInteger(_iniFile, "Network Connection", "ConnectionType", 0);
            }
            set
            {
                SimpleIni.WriteInteger(_iniFile, "Network Connection", "ConnectionType", value);
            }
        }

        #endregion Proxy server

    }
}
