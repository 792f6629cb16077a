/*
 * Lists the certificates of one CurrentUser store and returns the one picked; the constructor is
 * private, so Select is the way in.
 */
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace evbenor.users
{
    /// <summary>
    /// Dialog listing the certificates of one CurrentUser store, for users and document types.
    /// </summary>
    internal class FrmSelectCert : Form
    {
        private ListView lstCerts = new ListView();

        private FrmSelectCert(StoreName storeName)
        {
            Text = Resources.SelectCertificateTitle;
            lstCerts.Name = "certificates";
            lstCerts.View = View.Details;
            lstCerts.FullRowSelect = true;
            lstCerts.MultiSelect = false;
            lstCerts.HideSelection = false;
            lstCerts.Bounds = new Rectangle(8, 8, 504, 220);
            lstCerts.Columns.Add(Resources.Certificate, 330);
            lstCerts.Columns.Add(Resources.Validity, 170);
            // The store is opened read-only and closed once each certificate has been copied into
            // a list item, whose Tag keeps the certificate object.
            X509Store store = new X509Store(storeName, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 cert in store.Certificates)
            {
                ListViewItem item = lstCerts.Items.Add(cert.Subject);
                // Both dates are shown as day.month.year without leading zeros, joined by a dash.
                item.SubItems.Add(cert.NotBefore.ToString("d.M.yyyy") + " - " + cert.NotAfter.ToString("d.M.yyyy"));
                item.Tag = cert;
            }
            store.Close();
            Controls.Add(lstCerts);
            Button btnOk = FrmEditUsers.AddButtons(this, 236);
            // A double-click goes through OK, which sets the result only when an item is selected,
            // so with nothing chosen the dialog stays open.
            lstCerts.DoubleClick += delegate { btnOk.PerformClick(); };
            btnOk.Click += delegate
            {
                if (lstCerts.SelectedItems.Count > 0)
                    DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// Shows the certificates of the store; returns the chosen one, or null.
        /// </summary>
        internal static X509Certificate2 Select(IWin32Window owner, StoreName storeName)
        {
            using (FrmSelectCert frm = new FrmSelectCert(storeName))
            {
                if (frm.ShowDialog(owner) != DialogResult.OK)
                    return null;
                // Reaching here means OK was set with a selection, and MultiSelect off leaves
                // exactly one item.
                return (X509Certificate2)frm.lstCerts.SelectedItems[0].Tag;
            }
        }
    }
}
