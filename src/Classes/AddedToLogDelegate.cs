/*
 * Callback signature for log notifications, carrying the message text and its LoggerMsgType.
 */
using System;


namespace NortaTor.Classes
{
    public delegate void AddedToLogDelegate(String message, LoggerMsgType entryType);
}
