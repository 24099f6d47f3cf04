using System;

namespace NortaTor.Classes.Json
{
    /// <summary>
    /// Error reply of the exchange. ErrorCode (also the Message) is the text JsonConvert.Import
    /// passes in: the user text of the exchange's error code (Utils.Poruka).
    /// </summary>
    public class APINGException : Exception
    {
        public APINGException(string errorCode) : base(errorCode)
        {
            ErrorCode = errorCode;
        }

        public string ErrorCode { get; private set; }
    }
}
