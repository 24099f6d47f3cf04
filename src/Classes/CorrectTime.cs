using System;

namespace NortaTor.Classes
{
    /// <summary>
    /// The program's clock (local time). Every time stamp the program compares with local times
    /// and with the exchange's times (after ToLocalTime) is taken here.
    /// </summary>
    public static class CorrectTime
    {
        public static DateTime Now
        {
            get { return DateTime.Now; }
        }
    }
}
