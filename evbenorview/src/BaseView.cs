using System;
using System.Windows.Forms;

namespace evbenor.view
{
    /// <summary>
    /// Delegate for event ViewClosed.
    /// </summary>
    public delegate void ViewClosedHandler();

    /// <summary>
    /// Delegate for event SendInfo.
    /// </summary>
    /// <param name="message">Message of send.</param>
    public delegate void SendInfoHandler(string message);

    /// <summary>
    /// Delegate for event SendBegin.
    /// </summary>
    public delegate void SendBeginHandler();

    /// <summary>
    /// Delegate for event SendEnd.
    /// </summary>
    public delegate void SendEndHandler();

    /// <summary>
    /// Class that defines a base class for all EVBENOR views.
    /// </summary>
    public class BaseView
    {
        #region Events

        /// <summary>
        /// Event ViewClosed.
        /// </summary>
        public event ViewClosedHandler ViewClosed;

        /// <summary>
        /// Event fired when application raises an information.
        /// </summary>
        public event SendInfoHandler SendInfo;

        /// <summary>
        /// Event fired when EVBENOR raises a begin of communication.
        /// </summary>
        public event SendBeginHandler SendBegin;

        /// <summary>
        /// Event fired when EVBENOR raises an end of communication.
        /// </summary>
        public event SendEndHandler SendEnd;

        #endregion

        /// <summary>
        /// Executes ViewClosed event.
        /// </summary>
        public virtual void OnViewClosed()
        {
            // A field-like event stays null until the first handler subscribes, so without this
            // check a view with no host listening would throw NullReferenceException instead of
            // silently doing nothing.
            if(ViewClosed != null)
            {
                // Handlers run synchronously on the calling thread, in the order they subscribed.
                // An exception thrown by a handler reaches the caller of OnViewClosed, and any
                // later handlers do not run.
                ViewClosed();
            }
        }

        /// <summary>
        /// Executes SendInfo event.
        /// </summary>
        /// <param name="msg">Message of send.</param>
        public virtual void OnSendInfo(string msg)
        {
            // With no subscriber the message is dropped. A null or empty msg is passed through
            // unchanged, since this method never inspects it.
            if(SendInfo != null)
            {
                // Every subscribed handler receives the same msg instance. Because this method is
                // virtual, an override that does not call the base version stops the event from
                // firing for all listeners.
                SendInfo(msg);
            }
        }

        /// <summary>
        /// Executes SendBegin event.
        /// </summary>
        public virtual void OnSendBegin()
        {
            // Hosts that pair SendBegin with SendEnd rely on a view raising both. This method only
            // forwards the call, so it does not itself enforce that pairing.
            if(SendBegin != null)
            {
                // The call blocks until every handler returns. A slow handler here delays the
                // start of whatever the view does after raising the event.
                SendBegin();
            }
        }

        /// <summary>
        /// Executes SendEnd event.
        /// </summary>
        public virtual void OnSendEnd()
        {
            // This has the same null rule as SendBegin. Raising SendEnd with no listener is
            // harmless and has no effect.
            if(SendEnd != null)
            {
                // A handler that throws here leaves the remaining handlers uncalled, so hosts that
                // reset their state on SendEnd may miss the reset.
                SendEnd();
            }
        }

        /// <summary>
        /// Show the form.
        /// </summary>
        /// <param name="mdiParent">A reference to the MDI parent form.</param>
        public virtual void ShowView(Form mdiParent)
        {
            
        }

        /// <summary>
        /// Close the form.
        /// </summary>
        public virtual void CloseView()
        {
            
        }

        /// <summary>
        /// Edit the form.
        /// </summary>
        /// <param name="newRecord">Indicates if its a new record.</param>
        public virtual void EditView(bool newRecord)
        {
            
        }

        /// <summary>
        /// Delete the form.
        /// </summary>
        public virtual void DeleteView()
        {
            
        }

        /// <summary>
        /// Customizes the columns of the grid in the view.
        /// </summary>
        public virtual void CustomizeColumns()
        {
            
        }

        /// <summary>
        /// Iniitiates the process of EVBENOR document load.
        /// </summary>
        /// <param name="appFolder">The EVBENOR application folder.</param>
        public virtual void LoadDocument(string appFolder)
        {
            
        }

        /// <summary>
        /// Iniitiates the process of EVBENOR document send.
        /// </summary>
        /// <param name="appFolder">The EVBENOR application folder.</param>
        /// <param name="appName">The EVBENOR application file name.</param>
        /// <param name="appFile">The EVBENOR application file pass.</param>
        public virtual void SendDocument(string appFolder, string appName, string appFile)
        {
            
        }

        /// <summary>
        /// Iniitiates the process of EVBENOR document error show.
        /// </summary>
        /// <param name="appFolder">The EVBENOR application folder.</param>
        public virtual void ShowError(string appFolder)
        {
            
        }

        /// <summary>
        /// Iniitiates the process of EVBENOR consult server.
        /// </summary>
        /// <param name="appFolder">The EVBENOR application folder.</param>
        /// <param name="appName">The EVBENOR application file name.</param>
        /// <param name="appFile">The EVBENOR application file pass.</param>
        public virtual void QueryEvbenor(string appFolder, string appName, string appFile)
        {
            
        }

        /// <summary>
        /// Iniitiates the process of EVBENOR stop comunication.
        /// </summary>
        public virtual void StopCommunication()
        {
            
        }

        /// <summary>
        /// Change the public and provate key from a private/public/personal.
        /// </summary>
        public virtual void ChangeCerts()
        {
            
        }
    }
}
