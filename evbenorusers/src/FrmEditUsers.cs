/*
 * Edits one user row of the shared data set and holds the layout helpers that the document type
 * and certificate dialogs also use: AddField places a caption and control on a 30-pixel row grid,
 * and AddButtons adds OK and Cancel and sizes the dialog. SetData must run before OK is pressed,
 * since btnOk_Click reads the data set and row it stores. A certificate chosen with btnCert_Click
 * is held until OK, which writes the row and, unlike the document type editor, saves the data file
 * itself.
 */
using System;
using System.Data;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using evbenor.settings;
using evbenor.view;

namespace evbenor.users
{
    /// <summary>
    /// Editor of one user: gateway login, e-mail, sender ID, password and signing certificate.
    /// </summary>
    public class FrmEditUsers : Form
    {
        private TextBox txtLoginName;
        private TextBox txtEMail;
        private TextBox txtIdentEVBENOR;
        private TextBox txtPassword;
        private TextBox txtCertName;
        private dsEVBENOR _data;
        private DataRow _row;
        private X509Certificate2 _cert;

        public FrmEditUsers()
        {
            Text = Resources.User;
            txtLoginName = AddField<TextBox>(this, Resources.LoginName, "loginName", 0);
            txtEMail = AddField<TextBox>(this, Resources.EMail, "eMail", 1);
            txtIdentEVBENOR = AddField<TextBox>(this, Resources.IdentEVBENOR, "identEVBENOR", 2);
            txtPassword = AddField<TextBox>(this, Resources.Password, "password", 3);
            txtPassword.PasswordChar = '*';
            txtCertName = AddField<TextBox>(this, Resources.Certificate, "certName", 4);
            txtCertName.ReadOnly = true;
            // At 347 - 84 = 263 wide the box ends at 165 + 263 = 428, leaving 8 pixels before the
            // button at 436, whose right edge at 512 lines up with the other fields.
            txtCertName.Width -= 84;
            Button btnCert = new Button();
            btnCert.Name = "selectCert";
            btnCert.Text = Resources.SelectCertificate;
            btnCert.Bounds = new Rectangle(436, 130, 76, 24);
            btnCert.Click += btnCert_Click;
            Controls.Add(btnCert);
            AddButtons(this, 170).Click += btnOk_Click;
        }

        /// <summary>
        /// Adds a caption and an input control in the given row of an editor.
        /// </summary>
        internal static T AddField<T>(Form form, string caption, string name, int row) where T : Control, new()
        {
            Label label = new Label();
            label.Text = caption;
            // Row n puts the label at y 15 + 30n and the control 3 pixels higher, so row 2 uses 75
            // and 72; controls end at x 512, 8 pixels inside the 520-wide client area that
            // AddButtons sets.
            label.Bounds = new Rectangle(8, 15 + row * 30, 150, 20);
            T control = new T();
            control.Name = name;
            control.Bounds = new Rectangle(165, 12 + row * 30, 347, 22);
            form.Controls.Add(label);
            form.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// Adds OK and Cancel at the given height, sizes the dialog and returns the OK button.
        /// </summary>
        internal static Button AddButtons(Form form, int top)
        {
            // OK gets no DialogResult, so the form stays open until its Click handler sets one;
            // Cancel closes the dialog by itself, and Enter and Escape press the two buttons.
            Button ok = new Button();
            ok.Text = Resources.Ok;
            ok.Bounds = new Rectangle(352, top, 76, 26);
            Button cancel = new Button();
            cancel.Text = Resources.Cancel;
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Bounds = new Rectangle(436, top, 76, 26);
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            // The height leaves 10 pixels below the 26-pixel buttons; top 170 gives 206.
            form.ClientSize = new Size(520, top + 36);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            return ok;
        }

        /// <summary>
        /// Sets the data set to change and the user's row; a null row means a new user.
        /// </summary>
        internal void SetData(dsEVBENOR data, DataRow row)
        {
            _data = data;
            _row = row;
            if (row == null)
                return;
            // The login is the value passed to Rows.Find, so it stays fixed for an existing user.
            txtLoginName.Text = row["loginName"].ToString();
            txtLoginName.ReadOnly = true;
            txtEMail.Text = row["eMail"].ToString();
            txtIdentEVBENOR.Text = row["identEVBENOR"].ToString();
            // The stored password is turned back into text through
            // EvbenorSettings.UnprotectPassword so it can be edited.
            txtPassword.Text = EvbenorSettings.UnprotectPassword(row["pwdEVBENOR"].ToString());
            txtCertName.Text = row["certName"].ToString();
        }

        private void btnCert_Click(object sender, EventArgs e)
        {
            // Uses the current user's My store; the choice is only remembered here and reaches the
            // row on OK.
            X509Certificate2 cert = FrmSelectCert.Select(this, StoreName.My);
            if (cert != null)
            {
                _cert = cert;
                txtCertName.Text = cert.Subject;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string login = txtLoginName.Text.Trim();
            string error = null;
            if (login.Length == 0)
                error = Resources.LoginNameEmpty;
            else if (_row == null && _data.tblUsers.Rows.Find(login) != null)
                error = String.Format(Resources.LoginNameExists, login);
            if (error != null)
            {
                MessageBox.Show(this, error, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DataRow row = _row ?? _data.tblUsers.NewRow();
            row["loginName"] = login;
            row["eMail"] = txtEMail.Text;
            row["identEVBENOR"] = txtIdentEVBENOR.Text;
            // The password goes through ProtectPassword again on every OK, whether or not it
            // changed.
            row["pwdEVBENOR"] = EvbenorSettings.ProtectPassword(txtPassword.Text);
            // Without a new choice the certificate columns keep their values; a new user with none
            // leaves them unset.
            if (_cert != null)
            {
                row["certName"] = _cert.Subject;
                row["validTo"] = _cert.NotAfter;
                row["certHash"] = _cert.Thumbprint;
                row["certStore"] = (int)StoreName.My;
            }
            if (_row == null)
                _data.tblUsers.Rows.Add(row);
            // Commits the data set and rewrites the data file before DialogResult closes the
            // dialog.
            _data.AcceptChanges();
            _data.WriteXml(new EvbenorSettings().DataFile);
            DialogResult = DialogResult.OK;
        }
    }
}
