using System;

namespace NortaTor.Classes.Json
{
    /// <summary>
    /// The exchange answered TIMEOUT_ERROR or UNEXPECTED_ERROR (JsonConvert.Import).
    /// </summary>
    public class BS_Exception : Exception
    {
        public BS_Exception() : base("Exchange service error (TIMEOUT_ERROR or UNEXPECTED_ERROR).")
        {
        }
    }
}
