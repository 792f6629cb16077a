/*
 * Manages the documents opened for sending, kept in a dataset that is saved to the settings' data
 * file after every change. The grid shows tblSend, and the two combo boxes choose the type and
 * user that newly added documents take. Sending builds the envelope on the UI thread and then
 * hands it to a Sender on a background thread. The Sender's events update the row found by ID and
 * save the data again. _sender is set from Start until OnSendEnd, and while it is set the form
 * refuses to close.
 */
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using evbenor.settings;
using evbenor.view;

namespace evbenor.send
{
    /// <summary>
    /// The Documents view: the documents opened for sending and the state of each.
    /// </summary>
    public class FrmSend : Form
    {
        /// <summary>
        /// Holds tblSend, tblDocs and tblUsers. tblSend rows are found by ID through Rows.Find,
        /// which relies on ID being the primary key.
        /// </summary>
        private readonly dsEVBENOR dstEVBENOR = new dsEVBENOR();
        private readonly GridControl gridControl = new GridControl();
        private readonly GridView gridView = new GridView();
        private readonly ComboBox cmbDocType = new ComboBox();
        private readonly ComboBox cmbUser = new ComboBox();

        /// <summary>
        /// The running transfer, or null.
        /// </summary>
        private Sender _sender;

        public event evbenor.view.ViewClosedHandler ViewClosed;
        public event evbenor.view.SendInfoHandler SendInfo;
        public event evbenor.view.SendBeginHandler SendBegin;
        public event evbenor.view.SendEndHandler SendEnd;

        public FrmSend()
        {
            Text = Resources.Documents;
            ShowInTaskbar = false;
            WindowState = FormWindowState.Maximized;

            EvbenorSettings settings = new EvbenorSettings();
            if (File.Exists(settings.DataFile))
            {
                // AcceptChanges marks the loaded rows as unchanged, so only later edits count as
                // changes.
                dstEVBENOR.ReadXml(settings.DataFile);
                dstEVBENOR.AcceptChanges();
            }

            gridView.Columns.AddRange(new GridColumn[] {
                NewColumn("docName", Resources.ColDocName, true),
                NewColumn("docType", Resources.ColDocType, true),
                NewColumn("userName", Resources.ColUserName, true),
                NewColumn("status", Resources.ColStatus, true),
                NewColumn("sendDate", Resources.ColSendDate, true),
                NewColumn("correlationID", Resources.ColCorrelationID, false),
                NewColumn("endPoint", Resources.ColEndPoint, false),
                NewColumn("errorMessage", Resources.Error, false)});
            gridView.Columns["sendDate"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            // Shows day, month and hour without leading zeros and uses a 24-hour clock.
            gridView.Columns["sendDate"].DisplayFormat.FormatString = "d.M.yyyy H:mm";
            gridView.GridControl = gridControl;
            gridControl.MainView = gridView;
            gridControl.DataSource = dstEVBENOR.tblSend;
            gridControl.Dock = DockStyle.Fill;

            Panel panel = new Panel { Dock = DockStyle.Top, Height = 36 };
            panel.Controls.Add(new Label { Text = Resources.ColDocType + ":", Left = 8, Top = 10, AutoSize = true });
            SetChoice(cmbDocType, dstEVBENOR.tblDocs, "docType", 90);
            panel.Controls.Add(cmbDocType);
            panel.Controls.Add(new Label { Text = Resources.ColUserName + ":", Left = 320, Top = 10, AutoSize = true });
            SetChoice(cmbUser, dstEVBENOR.tblUsers, "loginName", 390);
            panel.Controls.Add(cmbUser);

            // The grid that fills the form is added before the top panel because WinForms docks
            // the last added control first. The panel therefore takes its strip first, and the
            // grid fills the rest.
            Controls.Add(gridControl);
            Controls.Add(panel);
        }

        private static GridColumn NewColumn(string fieldName, string caption, bool visible)
        {
            return new GridColumn { FieldName = fieldName, Caption = caption, Visible = visible };
        }

        private static void SetChoice(ComboBox cmb, DataTable table, string column, int left)
        {
            // DropDownList allows only listed entries. Because the same column serves as display
            // and value, SelectedValue is the shown text itself, which AddDocument stores in the
            // row.
            cmb.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb.Left = left;
            cmb.Top = 6;
            cmb.Width = 200;
            cmb.DataSource = table;
            cmb.DisplayMember = column;
            cmb.ValueMember = column;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Sender marshals its events through this form until the transfer ends.
            if (_sender != null)
                e.Cancel = true;
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The base call runs first, so ViewClosed fires after the form's own FormClosed
            // handlers.
            base.OnFormClosed(e);
            if (ViewClosed != null)
                ViewClosed();
        }

        private void SaveData()
        {
            // Only tblSend's changes are accepted, but WriteXml writes the whole dataset, so the
            // type and user tables are saved as well.
            dstEVBENOR.tblSend.AcceptChanges();
            dstEVBENOR.WriteXml(new EvbenorSettings().DataFile);
            gridView.RefreshData();
        }

        private void ShowWarning(string text)
        {
            MessageBox.Show(this, text, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ShowProcessingError(Exception ex)
        {
            MessageBox.Show(this, Resources.ErrorProcessingDocument + Environment.NewLine + Environment.NewLine + ex.Message,
                Resources.EvbenorErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The focused row, or null after telling the user why there is none.
        /// </summary>
        private DataRow FocusedRow()
        {
            if (dstEVBENOR.tblSend.Rows.Count == 0)
            {
                ShowWarning(Resources.DocumentListIsEmpty);
                return null;
            }
            if (gridView.SelectedRowsCount == 0)
            {
                ShowWarning(Resources.NoDocumentSelectedError);
                return null;
            }
            // The check counts selected rows, but the row returned is the focused one.
            return gridView.GetDataRow(gridView.FocusedRowHandle);
        }

        public void LoadDocument(string appFolder)
        {
            // Both checks run before the file dialog opens, so no file is copied without a user
            // list and a chosen type.
            if (dstEVBENOR.tblUsers.Rows.Count == 0)
            {
                ShowWarning(Resources.UserListIsEmpty);
                return;
            }
            if (cmbDocType.SelectedValue == null)
            {
                ShowWarning(Resources.DocTypeNotSelected);
                return;
            }
            EvbenorSettings settings = new EvbenorSettings();
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "XML (*.xml)|*.xml";
                dlg.InitialDirectory = settings.LastOpenDocFolder;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // The folder is remembered before AddDocument runs, so it is kept even if copying
                // fails.
                settings.LastOpenDocFolder = Path.GetDirectoryName(dlg.FileName);
                AddDocument(dlg.FileName);
            }
        }

        /// <summary>
        /// Adds the chosen file with the chosen type and user, keeping a copy in DocumentsFolder.
        /// </summary>
        internal void AddDocument(string fileName)
        {
            DataRow row = dstEVBENOR.tblSend.NewRow();
            row["docName"] = Path.GetFileName(fileName);
            row["docType"] = cmbDocType.SelectedValue;
            row["userName"] = cmbUser.SelectedValue;
            row["status"] = Resources.ReadyToSend;
            dstEVBENOR.tblSend.Rows.Add(row);
            // The ID keeps copies of equally named files apart.
            row["docFile"] = Path.Combine(new EvbenorSettings().DocumentsFolder, row["ID"] + "_" + row["docName"]);
            // Overwriting is allowed: row 7 with a.xml is copied to DocumentsFolder/7_a.xml and
            // replaces any file already at that path.
            File.Copy(fileName, (string)row["docFile"], true);
            SaveData();
            // Uses the row's index in the table as the grid row handle, so the new row becomes the
            // target of the next command.
            gridView.FocusedRowHandle = dstEVBENOR.tblSend.Rows.IndexOf(row);
        }

        /// <summary>
        /// Builds the envelope synchronously in this order: load the copied document, build the
        /// submission request, check the document against its type's class, then process it. Any
        /// failure marks the row as Error, shows the message and starts no transfer.
        /// </summary>
        public void SendDocument(string appFolder, string appName, string appFile)
        {
            DataRow row = FocusedRow();
            if (row == null)
                return;
            EvbenorSettings settings = new EvbenorSettings();
            XmlDocument govTalk;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load((string)row["docFile"]);
                XmlDocument subReq = new SubmissionRequest(appFolder, dstEVBENOR, row).Load();
                new CheckDocument(appFolder, SendHelper.GetDocValue(dstEVBENOR, "docClass", row["docType"].ToString()), doc).Check();
                govTalk = new ProcessDocument(appFolder, subReq, doc, dstEVBENOR, row).Process();
                if (settings.SaveToFile)
                    govTalk.Save(Path.Combine(settings.OutputFolder, "GovTalk_" + row["docName"]));
            }
            catch (Exception ex)
            {
                SetError(row, ex.Message);
                ShowProcessingError(ex);
                return;
            }
            // The status is left unchanged here; the gateway's reply sets it in OnSendResponse.
            row["sendDate"] = DateTime.Now;
            row["errorMessage"] = "";
            SaveData();
            // true runs the whole send against the configured service address.
            Start(new Sender(this, (int)row["ID"], govTalk, settings.ServiceAddress, appFolder), true);
        }

        public void QueryEvbenorGate(string appFolder, string appName, string appFile)
        {
            DataRow row = FocusedRow();
            // Polling needs a correlation ID, which only a gateway reply stores, so a row that was
            // never answered is skipped without a message.
            if (row == null || row["correlationID"].ToString().Length == 0)
                return;
            XmlDocument poll = new XmlDocument();
            try
            {
                poll.Load(Path.Combine(SendHelper.GetTemplateFolder(appFolder), "SubmissionPoll.xml"));
                SendHelper.SetDocClassName(poll, SendHelper.GetDocValue(dstEVBENOR, "docClass", row["docType"].ToString()));
                SendHelper.SetDocCorrelationID(poll, row["correlationID"].ToString());
            }
            catch (Exception ex)
            {
                // Unlike in SendDocument, a failure while building the poll is only shown, and the
                // row is not marked as an error.
                ShowProcessingError(ex);
                return;
            }
            // The poll goes as a single request to the endpoint that the gateway returned for this
            // row.
            Start(new Sender(this, (int)row["ID"], poll, row["endPoint"].ToString(), appFolder), false);
        }

        /// <summary>
        /// Runs the whole transfer or a single request on a worker thread.
        /// </summary>
        private void Start(Sender sender, bool wholeSend)
        {
            // _sender is set before the thread starts, so closing the form is blocked for the
            // whole run.
            _sender = sender;
            sender.SendEvent += OnSendEvent;
            sender.SendResponse += OnSendResponse;
            sender.SendException += OnSendException;
            sender.SendBegin += OnSendBegin;
            sender.SendEnd += OnSendEnd;
            Thread t = new Thread(wholeSend ? new ThreadStart(sender.ProcessSend) : sender.ProcessDataRequest);
            // A background thread does not keep the process alive once the application exits.
            t.IsBackground = true;
            t.Start();
        }

        public void StopCommunication()
        {
            // Only asks the sender to stop; _sender stays set until OnSendEnd arrives.
            if (_sender != null)
                _sender.Stop();
        }

        private void SetError(DataRow row, string message)
        {
            row["status"] = Resources.Error;
            row["errorMessage"] = message;
            SaveData();
        }

        /// <summary>
        /// Raised on the worker thread; the main window marshals it itself.
        /// </summary>
        private void OnSendEvent(int ID, string msg)
        {
            if (SendInfo != null)
                SendInfo(msg);
        }

        private void OnSendResponse(int ID, ResponseData response)
        {
            // The row may have been deleted during the transfer; in that case the reply is
            // dropped.
            DataRow row = dstEVBENOR.tblSend.Rows.Find(ID);
            if (row == null)
                return;
            row["correlationID"] = response.CorrelationID;
            row["endPoint"] = response.EndPoint;
            row["errorMessage"] = response.ErrorMessage;
            // Delete replies leave the status: closing the transaction keeps the confirmation.
            switch (response.Status)
            {
                case ResponseType.SubmitAcknowledgement:
                    row["status"] = Resources.SentWaitingConfirm;
                    break;
                case ResponseType.SubmitResponse:
                    row["status"] = Resources.SentTransactionConfirmed;
                    break;
                case ResponseType.SubmitError:
                    row["status"] = Resources.Error;
                    break;
                case ResponseType.List:
                    row["status"] = Resources.UnknownStatus;
                    break;
            }
            SaveData();
        }

        private void OnSendException(int ID, Exception ex)
        {
            DataRow row = dstEVBENOR.tblSend.Rows.Find(ID);
            // Any failure during the transfer marks the row as Error with the exception text and
            // saves it.
            if (row != null)
                SetError(row, ex.Message);
        }

        private void OnSendBegin()
        {
            if (SendBegin != null)
                SendBegin();
        }

        private void OnSendEnd()
        {
            // Clearing _sender lets the form close again.
            _sender = null;
            if (SendEnd != null)
                SendEnd();
        }

        public void DeleteDoc()
        {
            if (gridView.SelectedRowsCount == 0)
                return;
            if (MessageBox.Show(this, Resources.DeleteDocumentConfirm, Resources.Confirm,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // The copied file is deleted first, while the row still holds its path.
            File.Delete(gridView.GetDataRow(gridView.FocusedRowHandle)["docFile"].ToString());
            gridView.DeleteRow(gridView.FocusedRowHandle);
            SaveData();
        }

        public void CustomizeColumns()
        {
            // Lets the user show the columns that were created hidden, such as the correlation ID,
            // endpoint and error.
            gridView.ColumnsCustomization();
        }

        /// <summary>
        /// Shows the focused row's error: the gateway's GovTalkDetails or the exception text.
        /// </summary>
        public void ShowError(string appFolder)
        {
            if (gridView.SelectedRowsCount == 0)
                return;
            using (Form frm = new Form())
            {
                frm.Text = Resources.Error;
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.Size = new System.Drawing.Size(600, 360);
                Button btn = new Button { Text = Resources.Close, Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                TextBox txt = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill,
                    Text = gridView.GetDataRow(gridView.FocusedRowHandle)["errorMessage"].ToString() };
                // The text box that fills the form is added before the bottom button, for the same
                // docking order as in the constructor.
                frm.Controls.Add(txt);
                frm.Controls.Add(btn);
                frm.AcceptButton = btn;
                frm.ShowDialog(this);
            }
        }
    }
}
