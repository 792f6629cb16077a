/*
 * The main MDI window hosts one view at a time and routes the menu, toolbar and navigation bar to
 * it. Each navigation item closes the current view and creates a different BaseView (users,
 * document list or sending), then enables only the commands that view supports. Every command
 * handler forwards to _view and does nothing when no view is open. Only the sending view is
 * subscribed to SendBegin, SendEnd and SendInfo: begin locks the window and blocks closing through
 * _canClose, end unlocks it, and SendInfo reaches the status bar through ShowStatus1, which is
 * wired in FrmEVBENOR_Load. Window state is read on load and written on every close attempt.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using evbenor.settings;
using evbenor.users;
using evbenor.documents;
using evbenor.view;
using evbenor.send;

using BarAndDockingController = DevExpress.XtraBars.BarAndDockingController;
using BarDockControl          = DevExpress.XtraBars.BarDockControl;
using BarManager              = DevExpress.XtraBars.BarManager;
using BarButtonItem           = DevExpress.XtraBars.BarButtonItem;
using BarStaticItem           = DevExpress.XtraBars.BarStaticItem;
using BarStaticItemSize       = DevExpress.XtraBars.BarStaticItemSize;
using BarCanDockStyle         = DevExpress.XtraBars.BarCanDockStyle;
using BarDockStyle            = DevExpress.XtraBars.BarDockStyle;
using BarItem                 = DevExpress.XtraBars.BarItem;
using BarSubItem              = DevExpress.XtraBars.BarSubItem;
using BarShortcut             = DevExpress.XtraBars.BarShortcut;
using BarLinkUserDefines      = DevExpress.XtraBars.BarLinkUserDefines;
using NavBarControl           = DevExpress.XtraNavBar.NavBarControl;
using NavBarItem              = DevExpress.XtraNavBar.NavBarItem;
using NavBarGroup             = DevExpress.XtraNavBar.NavBarGroup;
using NavBarItemLink          = DevExpress.XtraNavBar.NavBarItemLink;
using NavBarLinkEventArgs     = DevExpress.XtraNavBar.NavBarLinkEventArgs;
using XP2ViewInfoRegistrator  = DevExpress.XtraNavBar.ViewInfo.XP2ViewInfoRegistrator;
using ToolTipController       = DevExpress.Utils.ToolTipController;

namespace evbenor
{
	public partial class FrmEVBENOR : System.Windows.Forms.Form
	{
        /// <summary>
        /// These controls are created, laid out and given their click handlers by
        /// InitializeComponent in the designer part of this class.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar statusBar;
        private DevExpress.XtraBars.BarStaticItem statusBar1;
        private DevExpress.XtraBars.BarStaticItem statusBar2;

        private DevExpress.XtraBars.Bar menuBar;
        private DevExpress.XtraBars.Bar toolBar;
        private DevExpress.XtraBars.BarSubItem mnuFile;
        private DevExpress.XtraBars.BarSubItem mnuEdit;
        private DevExpress.XtraBars.BarSubItem mnuView;
        private DevExpress.XtraBars.BarSubItem mnuTools;
        private DevExpress.XtraBars.BarSubItem mnuHelp;

        private DevExpress.XtraBars.BarButtonItem btnHelp;
        private DevExpress.XtraBars.BarButtonItem btnOpen;
        private DevExpress.XtraBars.BarButtonItem btnClose;
        private DevExpress.XtraBars.BarButtonItem btnSend;

        private DevExpress.XtraBars.BarButtonItem btnEditRecord;
        private DevExpress.XtraBars.BarButtonItem btnDeleteRecord;
        private DevExpress.XtraBars.BarButtonItem btnGridColumns;
        private DevExpress.XtraBars.BarButtonItem btnOptions;
        private DevExpress.XtraBars.BarButtonItem btnNewRecord;

        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraBars.BarButtonItem btnShowErrorDescr;
        private DevExpress.XtraNavBar.NavBarControl navBar;
        private DevExpress.XtraNavBar.NavBarGroup navDocuments;
        private DevExpress.XtraNavBar.NavBarGroup navLists;
        private DevExpress.XtraNavBar.NavBarItem itDocuments;
        private DevExpress.XtraNavBar.NavBarItem itDocList;
        private DevExpress.XtraNavBar.NavBarItem itUserList;

        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraBars.BarButtonItem btnAbout;
        private DevExpress.XtraBars.BarButtonItem btnStopComm;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private DevExpress.XtraBars.BarButtonItem btnQueryEvbenor;
        private DevExpress.XtraBars.BarButtonItem btnChangeCert;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts true so the window can close when nothing is being sent; OnSendBegin clears it
        /// and OnSendEnd sets it again.
        /// </summary>
        private bool _canClose = true;

        /// <summary>
        /// The single open view, or null. Navigation clicks replace it, OnViewClosed clears it, and
        /// every command handler checks it for null first.
        /// </summary>
        private BaseView _view;

        /// <summary>
        /// Called from FrmEVBENOR_Load; it takes the window state from a fresh EvbenorSettings
        /// instance.
        /// </summary>
        private void RestoreMainForm()
        {
            EvbenorSettings settings = new EvbenorSettings();
            this.WindowState = settings.MainFormState;
        }

        /// <summary>
        /// Called from FrmEVBENOR_Closing; it stores the current WindowState through a fresh
        /// EvbenorSettings instance.
        /// </summary>
        private void SaveMainForm()
        {
            EvbenorSettings settings = new EvbenorSettings();
            settings.MainFormState = this.WindowState;
        }

        /// <summary>
        /// Sets the caption of the first status item. It is only reached through ShowStatus1, which
        /// OnSendInfo invokes on the UI thread.
        /// </summary>
        private void OnShowStatus1(string msg)
        {
            statusBar1.Caption = msg;
        }

        /// <summary>
        /// This delegate and event give OnSendInfo a delegate it can pass to Control.Invoke.
        /// </summary>
        private delegate void ShowStatus1Handler(string msg);
        private event ShowStatus1Handler ShowStatus1;

        /// <summary>
        /// Subscribed to the sending view's SendInfo in itDocuments_LinkClicked.
        /// </summary>
        private void OnSendInfo(string msg)
        {
            // Control.Invoke runs ShowStatus1 on the UI thread and blocks the caller until the
            // status bar is updated, so SendInfo can be raised from a worker thread. ShowStatus1
            // has a handler only after FrmEVBENOR_Load.
            this.Invoke(ShowStatus1, new object[] {msg});
        }

        /// <summary>
        /// Handler for ViewClosed. Setting _view to null turns every view command into a no-op, and
        /// the view-specific buttons are disabled to match.
        /// </summary>
        private void OnViewClosed()
        {
            _view = null;
            btnOpen.Enabled = false;
            btnSend.Enabled = false;
            btnQueryEvbenor.Enabled = false;
            btnStopComm.Enabled = false;
            btnEditRecord.Enabled = false; 
            btnNewRecord.Enabled = false; 
            btnDeleteRecord.Enabled = false; 
            btnChangeCert.Enabled = false;
        }

        /// <summary>
        /// Subscribed only for the sending view. It disables navigation and most commands so that
        /// _view cannot be replaced or closed while data is being sent, leaving btnStopComm as the
        /// one enabled action.
        /// </summary>
        private void OnSendBegin()
        {
            // Shown in the second status item until OnSendEnd clears it.
            statusBar2.Caption = Resources.SendingData;
            // Checked in FrmEVBENOR_Closing and reset only by OnSendEnd.
            _canClose = false;
            itDocList.Enabled = false;
            itDocuments.Enabled = false;
            itUserList.Enabled = false;
            btnClose.Enabled = false;
            btnGridColumns.Enabled = false;
            btnOpen.Enabled = false;
            btnOptions.Enabled = false;
            btnDeleteRecord.Enabled = false;
            btnChangeCert.Enabled = false;
            btnSend.Enabled = false;
            btnQueryEvbenor.Enabled = false;
            btnStopComm.Enabled = true;
            btnShowErrorDescr.Enabled = false;
            btnAbout.Enabled = false;
        }

        /// <summary>
        /// Reverses OnSendBegin for the sending view. btnChangeCert stays disabled, matching how
        /// itDocuments_LinkClicked sets it for that view.
        /// </summary>
        private void OnSendEnd()
        {
            _canClose = true;
            itDocList.Enabled = true;
            itDocuments.Enabled = true;
            itUserList.Enabled = true;
            btnClose.Enabled = true;
            btnGridColumns.Enabled = true;
            btnOpen.Enabled = true;
            btnOptions.Enabled = true;
            btnSend.Enabled = true;
            btnQueryEvbenor.Enabled = true;
            btnStopComm.Enabled = false;
            btnDeleteRecord.Enabled = true;
            btnShowErrorDescr.Enabled = true;
            btnAbout.Enabled = true;
            statusBar2.Caption = "";
        }
        /// <summary>
        /// Asks the open view to close itself and does nothing when none is open. Each navigation
        /// handler calls this before assigning a new view.
        /// </summary>
        private void CloseView()
        {
            if (_view != null)
            {
                _view.CloseView();
            }
        }

        public FrmEVBENOR()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

 
        /// <summary>
        /// Opens the users view with the record buttons enabled. Only ViewClosed is subscribed, so
        /// this view cannot lock the window. The buttons are set after CloseView, so if the old
        /// view raises ViewClosed during that call, the states OnViewClosed sets are overwritten
        /// for the new view.
        /// </summary>
        private void itUserList_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            CloseView();
            btnOpen.Enabled             =  false;
            btnSend.Enabled             =  false;
            btnQueryEvbenor.Enabled         = false;
            btnStopComm.Enabled         = false;
            btnEditRecord.Enabled       =  true; 
            btnNewRecord.Enabled        =  true; 
            btnDeleteRecord.Enabled     =  true; 
            btnChangeCert.Enabled = false;
            btnGridColumns.Enabled      =  false; 
            _view                       =  new UsersView();
            // The handler is attached before ShowView, so an event the view raises while showing
            // still reaches the form.
            _view.ViewClosed            += new ViewClosedHandler(OnViewClosed);
            _view.ShowView(this);
        }

        /// <summary>
        /// btnQueryEvbenor and btnStopComm are not touched here and keep their previous state.
        /// </summary>
        private void itDocList_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Same sequence as the users view, except that btnChangeCert is enabled for the
            // document list.
            CloseView();
            btnOpen.Enabled             = false;
            btnSend.Enabled             = false;
            btnEditRecord.Enabled       = true; 
            btnNewRecord.Enabled        = true; 
            btnDeleteRecord.Enabled     = true;  
            btnChangeCert.Enabled       = true;
            btnGridColumns.Enabled      = false; 
            _view                       = new evbenor.documents.DocList();
            _view.ViewClosed            += new ViewClosedHandler(OnViewClosed);
            _view.ShowView(this);

        }

        /// <summary>
        /// Opens the sending view, which is the only view whose send events are subscribed and
        /// therefore the only one that can trigger the lock in OnSendBegin.
        /// </summary>
        private void itDocuments_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            CloseView();

            btnOpen.Enabled             = true;
            btnSend.Enabled             = true;
            btnQueryEvbenor.Enabled         =  true; 
            btnStopComm.Enabled         = false;
            btnEditRecord.Enabled       = false; 
            btnNewRecord.Enabled        = false; 
            btnDeleteRecord.Enabled     = true;
            btnChangeCert.Enabled       = false;
            btnGridColumns.Enabled      =  true; 
            _view                       = new evbenor.send.EvbenorSend();
            _view.ViewClosed            += new ViewClosedHandler(OnViewClosed);
            // All four handlers must be attached before ShowView, and SendInfo depends on
            // ShowStatus1 already having its handler from FrmEVBENOR_Load.
            _view.SendInfo              += new SendInfoHandler(OnSendInfo);
            _view.SendBegin             += new SendBeginHandler(OnSendBegin);
            _view.SendEnd               += new SendEndHandler(OnSendEnd);
            _view.ShowView(this);
        }

        /// <summary>
        /// Close raises Closing, which is cancelled while a send is running.
        /// </summary>
        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
           Close();
        }

        private void btnOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if ( _view != null)
            {
                // Gives the view the application's startup folder.
                _view.LoadDocument(Application.StartupPath);
            }
        }

        private void btnSend_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if ( _view != null)
            {
                // Passes the startup folder, a fixed program title and the executable's file name;
                // QueryEvbenor receives the same three values.
                _view.SendDocument(Application.StartupPath, "Komunikátor EVBENOR", System.IO.Path.GetFileName(Application.ExecutablePath));
            }
        }

        /// <summary>
        /// This button is enabled only between OnSendBegin and OnSendEnd.
        /// </summary>
        private void btnStopComm_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if ( _view != null)
            {
                _view.StopCommunication();
            }
        }

        private void btnQueryEvbenor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if ( _view != null)
            {
                _view.QueryEvbenor(Application.StartupPath, "Komunikátor EVBENOR", System.IO.Path.GetFileName(Application.ExecutablePath));

            }
        }

        private void btnNewRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if ( _view != null)
            {
                // One method serves both actions: true creates a new record, while false edits the
                // current one, as in btnEditRecord_ItemClick.
                _view.EditView(true);
            }
            
        }

        private void btnEditRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if ( _view != null)
            {
                _view.EditView(false);
            }

        }

        private void btnDeleteRecord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if ( _view != null)
            {
                // Enabled for all three views, so the open view decides what deleting means.
                _view.DeleteView();
            }
        }

        private void btnChangeCert_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_view != null)
            {
                // Enabled only while the document list is open.
                _view.ChangeCerts();
            }

        }

        private void btnGridColumns_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if ( _view != null)
            {
                // Enabled only by itDocuments_LinkClicked and OnSendEnd.
                _view.CustomizeColumns();
            }
        }

        private void btnShowErrorDescr_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (_view != null)
            {
                // Bound to F3. The view gets the startup folder.
                _view.ShowError(Application.StartupPath);
            }
        }

        private void btnOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The options dialog is modal, and the using block disposes it after it closes.
            using (FrmOptions dlg = new FrmOptions())
            dlg.ShowDialog(this);
        }

        private void btnHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The wait cursor is reset in finally, so it is restored even when the path is
            // malformed or the start fails.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                string helpPath = Application.StartupPath;
                // This drops the last folder of the startup path, so "C:\App\bin" becomes
                // "C:\App". With no directory separator, LastIndexOf gives -1 and Remove throws; the catch
                // below shows that as an error.
                helpPath = helpPath.Remove(helpPath.LastIndexOf(Path.DirectorySeparatorChar), helpPath.Length - helpPath.LastIndexOf(Path.DirectorySeparatorChar));

                // Continuing the example, the result is "C:\App\Help\evbenor.chm".
                helpPath = System.IO.Path.Combine(helpPath, "Help", "evbenor.chm");
                // Disposing the Process only releases this object. Start returns without waiting,
                // so the help viewer keeps running.
                using (Process helpProcess = new System.Diagnostics.Process()) 
                {
                    helpProcess.StartInfo = new System.Diagnostics.ProcessStartInfo(helpPath);
                    helpProcess.StartInfo.UseShellExecute = true;
                    // Mono's shell execute does not hand a document to its viewer, so on Unix
                    // xdg-open opens it.
                    if (Environment.OSVersion.Platform == PlatformID.Unix)
                        helpProcess.StartInfo = new ProcessStartInfo("xdg-open", "\"" + helpPath + "\"");
                    helpProcess.Start();
                }
            }
            catch (Exception ex)
            {
                // Any failure from the path handling or from Start ends up here as a message box
                // owned by the main window.
                MessageBox.Show(this, ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        private void btnAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Repaints the main window before the modal About dialog takes input.
            this.Refresh();
            using (FrmAbout dlg = new FrmAbout())
                dlg.ShowDialog(this);
        }


        /// <summary>
        /// A close attempt is refused while a send is running. SaveMainForm still runs when the
        /// close is cancelled, so the state is written on every attempt.
        /// </summary>
        private void FrmEVBENOR_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !_canClose;
            SaveMainForm();
        }


        /// <summary>
        /// Entry point. Windows Forms needs the single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main() 
		{
			Application.Run(new FrmEVBENOR());
		}

        /// <summary>
        /// Restores the window state, then gives ShowStatus1 its handler, which OnSendInfo relies
        /// on.
        /// </summary>
        private void FrmEVBENOR_Load(object sender, System.EventArgs e)
        {
            RestoreMainForm();
            ShowStatus1 += new ShowStatus1Handler(OnShowStatus1);
        }

        /// <summary>
        /// An empty handler: tooltips are shown unchanged.
        /// </summary>
        private void toolTipController_BeforeShow(object sender, DevExpress.Utils.ToolTipControllerShowEventArgs e)
        {
        }


	}
}
