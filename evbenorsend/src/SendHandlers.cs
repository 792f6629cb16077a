/*
 * Callback signatures for sending: begin and end take no arguments, and item callbacks pair an int
 * ID with a message, exception or response.
 */
using System;

namespace evbenor.send {
    internal delegate void SendBeginHandler();
    internal delegate void SendEventHandler(int ID, string msg);
    internal delegate void SendExceptionHandler(int ID, Exception ex);
    internal delegate void SendInfoHandler(string msg);
    internal delegate void SendResponseHandler(int ID, ResponseData response);
    internal delegate void SendEndHandler();
}
