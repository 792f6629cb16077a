namespace evbenor.view
{
    /// <summary>
    /// Callback for when the view closes; it takes no arguments.
    /// </summary>
    public delegate void ViewClosedHandler();
}
