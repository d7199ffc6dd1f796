/*
 * Receives results of App42 queue calls and turns fetched queue messages into chat entries.
 * OnSuccess keeps the message list only when IsGetMessages is true. getMessageList later converts
 * that list once and then clears it, so the same batch is not returned twice; it returns null when
 * nothing is pending.
 */
using com.shephertz.app42.paas.sdk.csharp;
using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class QueueResponse : App42CallBack
    {
        /// <summary>
        /// Must be set true before the call whose result should be kept; otherwise OnSuccess drops
        /// the result.
        /// </summary>
        public bool IsGetMessages = false;
        private IList<com.shephertz.app42.paas.sdk.csharp.message.Queue.Message> _resultMessageList = null;

        private const string NONAME_ENG = "_noname_";

        public QueueResponse()
        {

        }

        public void OnSuccess(object obj)
        {
            if (IsGetMessages)
            {
                com.shephertz.app42.paas.sdk.csharp.message.Queue queue = (com.shephertz.app42.paas.sdk.csharp.message.Queue)obj;
                _resultMessageList = queue.GetMessageList();
            }
        }

        /// <summary>
        /// Failures are ignored, so any list already stored stays until it is read.
        /// </summary>
        public void OnException(Exception exception)
        {
        }


        public List<MessageChat> getMessageList()
        {
            if (_resultMessageList != null)
            {
                List<MessageChat> responseMessageList = new List<MessageChat>();

                foreach (com.shephertz.app42.paas.sdk.csharp.message.Queue.Message message in _resultMessageList)
                {
                    // A payload such as "dev1#Player#hi#0" splits into device id, name, text and
                    // type 0. Chat text holding its own '#' gives more than four parts and is
                    // skipped, and a non-numeric fourth part makes Convert.ToInt32 throw.
                    string[] messageS = message.payLoad.Split(new char[] { '#' });
                    if (messageS.Length == 4) //защита, если это сообщение не с текстом чата (тоесть 3 символа #)
                    {
                        string deviceId = messageS[0];
                        string playerName = messageS[1];
                        string msgText = messageS[2];
                        int msgType = Convert.ToInt32(messageS[3]);

                        // MsgDateTime is the time of conversion, not of sending, and a name that
                        // is empty or only spaces becomes _noname_.
                        MessageChat msgChat = new MessageChat()
                        {
                            MsgId = message.GetMessageId(),
                            MsgDateTime = DateTime.Now,
                            MsgDeviceId = deviceId,
                            PlayerName = string.IsNullOrEmpty(playerName.Replace(" ", string.Empty)) ? NONAME_ENG : playerName,
                            MsgText = msgText,
                            IsReady = true,
                            MsgType = msgType
                        };
                        responseMessageList.Add(msgChat);
                    }
                }
                _resultMessageList = null; // передаваемый объект типа IList (из библиотеки) обнуляем, доп чтоб не было дублирования
                return responseMessageList;
            }
            return null;
        }
    }
}
