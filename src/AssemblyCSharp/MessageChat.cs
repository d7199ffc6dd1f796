/*
 * Plain data record for one chat message, carrying its identifiers, sender, time, type code, text
 * and readiness.
 */
using System;

namespace AssemblyCSharp
{
    public class MessageChat
    {
        public String MsgId;
        public DateTime MsgDateTime;
        public String MsgDeviceId;
        public String PlayerName;
        public Int32 MsgType;
        public String MsgText;
        public Boolean IsReady;
    }
}
