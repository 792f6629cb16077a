/*
 * Shows the sending options in a fixed dialog built in code. The constructor lays out the controls
 * and fills them from a new EvbenorSettings. OK first checks the proxy port, then writes every
 * field through another EvbenorSettings and closes with DialogResult.OK. Cancel closes without
 * writing anything, and the three radio buttons map by index to UseProxyServer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace evbenor.settings
{
    /// <summary>
    /// Edits the settings that sending reads: service address, output file and proxy server.
    /// </summary>
    public class FrmOptions : Form
    {
        private TextBox txtServiceAddress;
        private CheckBox chkSaveToFile;
        private TextBox txtOutputFolder;
        /// <summary>
        /// Holds buttons 0 to 2 in the order of modes; the checked button's position is the stored
        /// value.
        /// </summary>
        private RadioButton[] rbProxyMode;
        private TextBox txtProxyAddress;
        private TextBox txtProxyPort;
        private TextBox txtProxyName;
        private TextBox txtProxyPwd;

        public FrmOptions()
        {
            txtServiceAddress = AddTextBox(this, "txtServiceAddress", Resources.ServiceAddress, 12);
            chkSaveToFile = new CheckBox();
            chkSaveToFile.Name = "chkSaveToFile";
            chkSaveToFile.Text = Resources.SaveToFile;
            chkSaveToFile.Location = new Point(12, 40);
            chkSaveToFile.Size = new Size(400, 22);
            Controls.Add(chkSaveToFile);
            txtOutputFolder = AddTextBox(this, "txtOutputFolder", Resources.OutputFolder, 68);

            GroupBox grpProxy = new GroupBox();
            grpProxy.Text = Resources.ProxyServer;
            grpProxy.Location = new Point(12, 100);
            grpProxy.Size = new Size(416, 210);
            Controls.Add(grpProxy);
            // The index of each button is the UseProxyServer value.
            string[] modes = { Resources.ProxyNone, Resources.ProxyThis, Resources.ProxyNoAddress };
            rbProxyMode = new RadioButton[modes.Length];
            for (int i = 0; i < modes.Length; i++)
            {
                rbProxyMode[i] = new RadioButton();
                rbProxyMode[i].Name = "rbProxyMode" + i;
                rbProxyMode[i].Text = modes[i];
                // The buttons sit 24 pixels apart at 20, 44 and 68, so the proxy text boxes start
                // below them at 96.
                rbProxyMode[i].Location = new Point(12, 20 + i * 24);
                rbProxyMode[i].Size = new Size(390, 22);
                // Because they share grpProxy as their parent, checking one button unchecks the
                // others.
                grpProxy.Controls.Add(rbProxyMode[i]);
            }
            txtProxyAddress = AddTextBox(grpProxy, "txtProxyAddress", Resources.ProxyAddress, 96);
            txtProxyPort = AddTextBox(grpProxy, "txtProxyPort", Resources.ProxyPort, 124);
            txtProxyName = AddTextBox(grpProxy, "txtProxyName", Resources.ProxyName, 152);
            txtProxyPwd = AddTextBox(grpProxy, "txtProxyPwd", Resources.ProxyPassword, 180);
            // Masks the password on screen; the text is still stored as typed.
            txtProxyPwd.UseSystemPasswordChar = true;

            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = Resources.Ok;
            btnOK.Location = new Point(272, 322);
            // OK has no DialogResult of its own, so only btnOK_Click can close the dialog, and it
            // can refuse.
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = Resources.Cancel;
            btnCancel.Location = new Point(353, 322);
            // Cancel closes the dialog at once, and nothing is saved.
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);

            Text = Resources.Options;
            ClientSize = new Size(440, 357);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            EvbenorSettings settings = new EvbenorSettings();
            txtServiceAddress.Text = settings.ServiceAddress;
            chkSaveToFile.Checked = settings.SaveToFile;
            txtOutputFolder.Text = settings.OutputFolder;
            // UseProxyServer must be 0, 1 or 2 here. One button is then always checked, so
            // FindIndex in btnOK_Click finds it.
            rbProxyMode[settings.UseProxyServer].Checked = true;
            txtProxyAddress.Text = settings.ProxyAddress;
            // The port is shown as plain digits, such as 8080, which btnOK_Click parses back.
            txtProxyPort.Text = settings.ProxyPort.ToString();
            txtProxyName.Text = settings.ProxyName;
            txtProxyPwd.Text = settings.ProxyPwd;
        }

        /// <summary>
        /// Puts the caption at x 12 and the box at x 125 on the given row. The label sits 3 pixels
        /// lower so that its text lines up with the text in the box.
        /// </summary>
        private static TextBox AddTextBox(Control parent, string name, string caption, int top)
        {
            Label label = new Label();
            label.Text = caption;
            label.Location = new Point(12, top + 3);
            label.Size = new Size(110, 20);
            TextBox textBox = new TextBox();
            textBox.Name = name;
            textBox.Location = new Point(125, top);
            textBox.Size = new Size(280, 20);
            parent.Controls.Add(label);
            parent.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// Saves nothing and keeps the dialog open while the port is not a number.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int port;
            // Parsed with the current culture: "8080" gives 8080, while "80a" or an empty box
            // shows the error.
            if (!int.TryParse(txtProxyPort.Text, out port))
            {
                MessageBox.Show(this, Resources.PortNotNumber, Resources.Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Every field is written, whether it changed or not.
            EvbenorSettings settings = new EvbenorSettings();
            settings.ServiceAddress = txtServiceAddress.Text;
            settings.SaveToFile = chkSaveToFile.Checked;
            settings.OutputFolder = txtOutputFolder.Text;
            settings.UseProxyServer = Array.FindIndex(rbProxyMode, rb => rb.Checked);
            settings.ProxyAddress = txtProxyAddress.Text;
            settings.ProxyPort = port;
            settings.ProxyName = txtProxyName.Text;
            settings.ProxyPwd = txtProxyPwd.Text;
            // Setting DialogResult closes the modal dialog and tells the caller that the settings
            // were saved.
            DialogResult = DialogResult.OK;
        }
    }
}
