/*
 * Wraps the document types form for the main window: ShowView creates it as an MDI child, and the
 * edit, delete and certificate commands reach the form only while it is open. CloseView silences
 * the form's own close notification before closing it.
 */
using System.Windows.Forms;
using evbenor.view;

namespace evbenor.documents
{
    /// <summary>
    /// Adapter that shows the document types list to the main window and forwards its commands.
    /// </summary>
    public class DocList : BaseView
    {
        /// <summary>
        /// Null until ShowView and again after CloseView; each command checks it first.
        /// </summary>
        private FrmDocList _frm;

        public override void ShowView(Form mdiParent)
        {
            _frm = new FrmDocList();
            _frm.MdiParent = mdiParent;
            _frm.ViewClosed += OnViewClosed;
            _frm.Show();
        }

        public override void CloseView()
        {
            if (_frm != null)
            {
                _frm.raiseEvent = false;
                _frm.Close();
                _frm = null;
            }
        }

        public override void EditView(bool newRecord)
        {
            if (_frm != null)
                _frm.EditRecord(newRecord);
        }

        public override void DeleteView()
        {
            if (_frm != null)
                _frm.DeleteRecord();
        }

        public override void ChangeCerts()
        {
            if (_frm != null)
                _frm.ChangeCert();
        }
    }
}
