/*
 * Implements the App42 callback with empty success and exception handlers, so results and errors
 * are discarded.
 */
using System;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.log;

namespace AssemblyCSharp
{
	public class LoggingResponse : App42CallBack
	{
		public LoggingResponse ()
		{
		}
		public void OnSuccess(Object response){}
		public void OnException (Exception e) {}
	}
}
