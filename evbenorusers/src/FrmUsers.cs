/*
 * Shows user records from an XML data file in a read-only grid, and lets other code add, edit or
 * delete them. On load the form reads the file named by the settings into the bound dataset.
 * Adding and editing open a modal dialog that gets the dataset and either null or the focused row.
 * Deleting asks for confirmation, removes the focused row and writes the whole dataset back to the
 * same file. Closing the form raises ViewClosed unless raiseEvent has been set to false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using evbenor.view;
using evbenor.settings;

namespace evbenor.users
{
    public partial class FrmUsers : Form
    {
        public FrmUsers()
        {
            InitializeComponent();
        }

        #region Události

        private ViewClosedHandler eViewClosed;
        internal event ViewClosedHandler ViewClosed{ add { eViewClosed+=value; } remove{ eViewClosed-=value; } }

        #endregion
        /// <summary>
        /// When false, closing the form does not raise ViewClosed, so a caller can close it without
        /// being notified.
        /// </summary>
        internal bool raiseEvent = true;

        private void FrmUsers_Load(object sender, EventArgs e)
        {
            EvbenorSettings settings = new EvbenorSettings();
            // If the data file does not exist yet, the grid stays empty and no row is focused.
            if (System.IO.File.Exists(settings.DataFile))
            {
                dstEVBENOR.ReadXml(settings.DataFile);
                // Marks the loaded rows as unchanged, so later AcceptChanges and WriteXml calls
                // start from a clean state.
                dstEVBENOR.AcceptChanges();
                gridView.FocusedRowHandle = 0;
            }
        }

        /// <summary>
        /// Událost vyvolaná uzavřením okna
        /// </summary>
        private void FrmUsers_Closed(object sender, EventArgs e)
        {
            if (raiseEvent && eViewClosed != null)
                eViewClosed();
        }

        internal void EditRecord(bool newRecord)
        {
            using (FrmEditUsers frm = new FrmEditUsers())
            {
                if (newRecord)
                    frm.SetData(dstEVBENOR, null);
                else
                {
                    // Editing needs an existing row; with nothing selected, the method returns
                    // without opening the dialog.
                    if (gridView.SelectedRowsCount == 0)
                        return;
                    frm.SetData(dstEVBENOR, gridView.GetDataRow(gridView.FocusedRowHandle));
                }
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Smazání uživatele.
        /// </summary>
        internal void DeleteRecord()
        {
            if (gridView.SelectedRowsCount == 0)
                return;
            DataRow r = gridView.GetDataRow(gridView.FocusedRowHandle);
            string login = r["loginName"].ToString();
            DialogResult dr = MessageBox.Show(this,
            String.Format(Resources.DeleteUserConfirm, login),
                Resources.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    EvbenorSettings settings = new EvbenorSettings();
                    gridView.DeleteRow(gridView.FocusedRowHandle);
                    // The deleted row must be committed before WriteXml, so the rewritten file no
                    // longer contains it; the finally block restores the cursor even if writing
                    // fails.
                    dstEVBENOR.AcceptChanges();
                    dstEVBENOR.WriteXml(settings.DataFile);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        private void gridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // For the certName column only, the grid shows just the CN value. For example,
            // "CN=User1, O=Org" is displayed as "User1"; if no part starts with "CN=", the full
            // text stays.
            if (e.Column.FieldName.CompareTo("certName")==0)
            {
                string s = e.CellValue.ToString();
                string[] spl = s.Split(',');
                if (spl.Length > 0)
                {
                    for (int i = 0; i < spl.Length; i++)
                    {
                        string part = spl[i].Trim();
                        if (part.IndexOf("CN=") == 0)
                        {
                            e.DisplayText=part.Substring(3);
                            break;
                        }
                    }
                }
            }
        }

    }
}
