using System;
using System.Collections.Generic;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.Foundation
{
	public partial class NSNotificationEventArgs : EventArgs
	{		
		private string _name;
		private Dictionary<object, object> _userInfo = null;
	
		/// <summary>
		/// Keeps the notification; userInfo reads from it only when first requested.
		/// </summary>
		public NSNotificationEventArgs(NSNotification notification)			
		{
			this.notification = notification;
		}
		
		public Dictionary<object, object> userInfo
		{
			get {
				// The dictionary is fetched once and cached. If UserInfo returns null, the next
				// read fetches it again.
				if (_userInfo == null) {
					_userInfo = notification.UserInfo();
				}
				return _userInfo;
			}
		}
	}	
}
