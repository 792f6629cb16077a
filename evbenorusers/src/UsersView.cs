/*
 * Holds at most one FrmUsers window, which ShowView opens as an MDI child; edit and delete
 * commands reach it only while it is open and do nothing otherwise.
 */
using System.Windows.Forms;
using evbenor.view;

namespace evbenor.users
{
    /// <summary>
    /// Adapter that shows the users list to the main window and forwards its commands to it.
    /// </summary>
    public class UsersView : BaseView
    {
        private FrmUsers _frm;

        public override void ShowView(Form mdiParent)
        {
            _frm = new FrmUsers();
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
                // Cleared so that later EditView and DeleteView calls do nothing, and a second
                // CloseView call does nothing.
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
    }
}
