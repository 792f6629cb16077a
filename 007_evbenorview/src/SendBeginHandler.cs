namespace evbenor.view
{
    /// <summary>
    /// Callback signature for the moment a send starts; it takes no arguments.
    /// </summary>
    public delegate void SendBeginHandler();
}
