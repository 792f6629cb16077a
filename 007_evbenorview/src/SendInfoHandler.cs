namespace evbenor.view
{
    /// <summary>
    /// Receives one status message per call while a send is running.
    /// </summary>
    public delegate void SendInfoHandler(string msg);
}
