namespace evbenor.view
{
    /// <summary>
    /// Callback signature for the moment a send finishes; it carries no result.
    /// </summary>
    public delegate void SendEndHandler();
}
