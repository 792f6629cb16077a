/*
 * Shows the tblDocs rows of a data set, read from the settings' data file, in a read-only grid and
 * changes them on the adapter's commands. EditRecord, DeleteRecord and ChangeCert each change the
 * focused row or add one, then Save commits the data set and rewrites the whole file. FrmEditDoc
 * writes into the same table the grid is bound to. Closing the form raises ViewClosed unless
 * raiseEvent was cleared first.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using evbenor.settings;
using evbenor.users;
using evbenor.view;

namespace evbenor.documents
{
    /// <summary>
    /// List of the document types (tblDocs): gateway class, key and the office's certificate.
    /// </summary>
    internal class FrmDocList : Form
    {
        private GridControl gridControl = new GridControl();
        private GridView gridView = new GridView();
        private dsEVBENOR dstEVBENOR = new dsEVBENOR();

        internal event ViewClosedHandler ViewClosed;

        /// <summary>
        /// Cleared by the adapter's CloseView so that a close it asked for is not reported back
        /// through ViewClosed.
        /// </summary>
        internal bool raiseEvent = true;

        public FrmDocList()
        {
            Text = Resources.DocTypes;
            // Built before the others so its format can be set, then added last; hours and minutes
            // have no leading zeros, so 9:07 shows as 9.7.
            GridColumn validTo = AddColumn("validTo", Resources.ValidTo);
            validTo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            validTo.DisplayFormat.FormatString = "d.M.yyyy H.m";
            // The certHash and certStore values written by ChangeCert have no column, so they stay
            // in the rows unseen.
            gridView.Columns.AddRange(new GridColumn[] {
                AddColumn("docType", Resources.DocType),
                AddColumn("docClass", Resources.DocClass),
                AddColumn("keyType", Resources.KeyType),
                AddColumn("keyValue", Resources.KeyValue),
                AddColumn("certName", Resources.Certificate),
                validTo});
            gridView.OptionsBehavior.Editable = false;
            gridView.CustomDrawCell += gridView_CustomDrawCell;
            gridView.GridControl = gridControl;
            gridControl.MainView = gridView;
            gridControl.DataSource = dstEVBENOR;
            gridControl.DataMember = "tblDocs";
            gridControl.Dock = DockStyle.Fill;
            Controls.Add(gridControl);
            ShowInTaskbar = false;
            WindowState = FormWindowState.Maximized;
        }

        private static GridColumn AddColumn(string fieldName, string caption)
        {
            GridColumn column = new GridColumn();
            column.FieldName = fieldName;
            column.Caption = caption;
            column.Visible = true;
            return column;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            EvbenorSettings settings = new EvbenorSettings();
            if (File.Exists(settings.DataFile))
            {
                // Without the file the grid stays empty; AcceptChanges marks the loaded rows
                // unchanged, and focus goes to the first row.
                dstEVBENOR.ReadXml(settings.DataFile);
                dstEVBENOR.AcceptChanges();
                gridView.FocusedRowHandle = 0;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (raiseEvent && ViewClosed != null)
                ViewClosed();
        }

        internal void EditRecord(bool newRecord)
        {
            // A null row tells FrmEditDoc to add a new document type; editing needs a selected row
            // and otherwise does nothing.
            DataRow row = null;
            if (!newRecord)
            {
                if (gridView.SelectedRowsCount == 0)
                    return;
                row = gridView.GetDataRow(gridView.FocusedRowHandle);
            }
            using (FrmEditDoc frm = new FrmEditDoc(dstEVBENOR.tblDocs, row))
            {
                // FrmEditDoc changes tblDocs only when its OK passes validation, so Save runs just
                // on OK and a cancel leaves table and file as they were.
                if (frm.ShowDialog(this) == DialogResult.OK)
                    Save();
            }
        }

        internal void DeleteRecord()
        {
            if (gridView.SelectedRowsCount == 0)
                return;
            DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
            if (MessageBox.Show(this, String.Format(Resources.DeleteDocTypeConfirm, row["docType"]),
                Resources.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Removes the row through the grid from the bound table before the file is rewritten.
            gridView.DeleteRow(gridView.FocusedRowHandle);
            Save();
        }

        /// <summary>
        /// Sets the receiving office's certificate of the focused document type.
        /// </summary>
        internal void ChangeCert()
        {
            if (gridView.SelectedRowsCount == 0)
                return;
            DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
            // Offers the current user's AddressBook store; a cancelled choice changes nothing.
            X509Certificate2 cert = FrmSelectCert.Select(this, StoreName.AddressBook);
            if (cert == null)
                return;
            row["certName"] = cert.Subject;
            row["validTo"] = cert.NotAfter;
            row["certHash"] = cert.Thumbprint;
            row["certStore"] = (int)StoreName.AddressBook;
            Save();
        }

        private void Save()
        {
            // Commits pending edits and deletions, then overwrites the data file with every table
            // of the data set.
            dstEVBENOR.AcceptChanges();
            dstEVBENOR.WriteXml(new EvbenorSettings().DataFile);
        }

        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Shows the certificate's CN, as the users list does.
            if (e.Column.FieldName == "certName")
            {
                foreach (string part in e.CellValue.ToString().Split(','))
                {
                    if (part.Trim().StartsWith("CN="))
                    {
                        e.DisplayText = part.Trim().Substring(3);
                        break;
                    }
                }
            }
        }
    }
}
