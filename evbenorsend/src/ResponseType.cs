/*
 * Int codes that classify responses: acknowledgements, responses and list use 1 to 5, and submit
 * errors use 98.
 */
using System.Collections.Generic;

namespace evbenor.send
{
    public enum ResponseType : int
    {
        SubmitError = 98,
        SubmitAcknowledgement = 1,
        SubmitResponse = 2,
        DeleteAcknowledgement = 3,
        DeleteResponse = 4,
        List = 5
    }
}
