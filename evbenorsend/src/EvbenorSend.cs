/*
 * Adapts the BaseView contract to a single FrmSend window. ShowView creates the form as an MDI
 * child, wires its close and send events to the handlers inherited from the base view, and shows
 * it. Every other override except CloseView forwards to that form. Those overrides do nothing when
 * no form exists, that is, before ShowView or after CloseView.
 */
using evbenor.view;

namespace evbenor.send
{
  public class EvbenorSend : BaseView
  {
    FrmSend _frm;

    public EvbenorSend()
    {}

    public override void ShowView(System.Windows.Forms.Form mdiParent)
    {
      _frm = new FrmSend();
      _frm.MdiParent = mdiParent;
      _frm.ViewClosed += OnViewClosed;
      _frm.SendInfo += OnSendInfo;
      _frm.SendBegin += OnSendBegin;
      _frm.SendEnd += OnSendEnd;
      _frm.Show();
    }
    /// <summary>
    /// Requires a prior ShowView, because _frm is used without a null check. Clearing the field
    /// afterwards makes the guarded forwarders below skip their calls until ShowView runs again.
    /// </summary>
    public override void CloseView()
    {
      _frm.Close();
      _frm = null;
    }
    public override void DeleteView()
    {
      if (_frm != null)
      {
        _frm.DeleteDoc();
      }
    }
    public override void CustomizeColumns()
    {
      if (_frm != null)
      {
        _frm.CustomizeColumns();
      }
    }
    public override void LoadDocument(string appFolder)
    {
      if (_frm != null)
      {
        _frm.LoadDocument(appFolder);
      }
    }

    public override void SendDocument(string appFolder, string appName, string appFile)
    {
      if (_frm != null)
      {
        _frm.SendDocument(appFolder, appName, appFile);
      }
    }
    public override void StopCommunication()
    {
      if (_frm != null)
      {
        _frm.StopCommunication();
      }
    }
    public override void QueryEvbenor(string appFolder, string appName, string appFile)
    {
      if (_frm != null)
      {
        _frm.QueryEvbenorGate(appFolder, appName, appFile);
      }
    }
    public override void ShowError(string appFolder)
    {
      if (_frm != null)
      {
        _frm.ShowError(appFolder);
      }
    }
  }
}
