using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace evbenor
{
    /// <summary>
    /// Shows the program's title, version and copyright from the assembly attributes.
    /// </summary>
    public class FrmAbout : Form
    {
        public FrmAbout()
        {
            // The attributes are read from the assembly that holds this form, so the text follows
            // whatever that assembly was built with.
            Assembly asm = typeof(FrmAbout).Assembly;
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyTitleAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyCopyrightAttribute));

            Label lblInfo = new Label();
            lblInfo.Location = new Point(12, 12);
            lblInfo.Size = new Size(296, 60);
            // Resources.Version is used as a format string whose {0} receives the assembly
            // version, such as 1.0.0.0.
            lblInfo.Text = title.Title + Environment.NewLine
                + String.Format(Resources.Version, asm.GetName().Version) + Environment.NewLine
                + copyright.Copyright;

            Button btnClose = new Button();
            btnClose.Location = new Point(233, 80);
            btnClose.Text = Resources.Close;
            btnClose.DialogResult = DialogResult.OK;

            Text = Resources.About;
            ClientSize = new Size(320, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // The one button is both the Accept and the Cancel button, so Enter and Esc both close
            // the dialog with DialogResult.OK.
            AcceptButton = btnClose;
            CancelButton = btnClose;
            Controls.Add(lblInfo);
            Controls.Add(btnClose);
        }
    }
}
