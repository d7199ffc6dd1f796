/*
 * Stores the server's current time from an App42 Timer response so callers can read it later. The
 * value stays null until a success arrives, and failures leave it unchanged.
 */
using System;
using UnityEngine;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.storage;
using SimpleJSON;
using com.shephertz.app42.paas.sdk.csharp.timer;

namespace AssemblyCSharp
{
    public class TimerResponse : App42CallBack
    {
        private DateTime? _resultDateTimeNow;

        public void OnSuccess(object obj)
        {
            Timer timer = (Timer)obj;
            _resultDateTimeNow = timer.GetCurrentTime();
        }

        public void OnException(Exception e)
        {

        }

        public DateTime? getDateTimeNowOnServer()
        {
            return _resultDateTimeNow;
        }
    }
}
