/*
 * Wraps the notification center so C# handlers can observe named notifications. AddObserver
 * registers a callback in _CallbackCache, passes its key to the native center, and records the
 * returned token with the name, object and handler in a static list. RemoveObserver finds that
 * record and passes its token back to the native side. Notifications arrive through
 * _NotificationCallback, which wraps the notification's uuid and queues the handler with
 * CoreXT.RunOnMainThread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	/// <summary>
	/// Managed wrapper for the native NSNotificationCenter. The handler gets the object it was
	/// added for as the sender, on the main thread.
	/// </summary>
	public class NSNotificationCenter : NSObject
	{
		[DllImport ("__Internal")]
		private static extern string UP_NSNotificationCenter_defaultCenter ();
		[DllImport ("__Internal")]
		private static extern string UP_NSNotificationCenter_addObserverForName_object_ (string objUuid, string name, string obj, string block);
		[DllImport ("__Internal")]
		private static extern void UP_NSNotificationCenter_removeObserver_ (string objUuid, string observer);

		private class _Observer
		{
			internal string name;
			internal NSObject obj;
			internal EventHandler<NSNotificationEventArgs> handler;
			internal string token;
		}

		/// <summary>
		/// Callers keep no list, so a handler is removed by the same name, object and delegate.
		/// </summary>
		private static readonly List<_Observer> _observers = new List<_Observer> ();

		static NSNotificationCenter ()
		{
			if (_CoreInit._initialized) {
			}
		}

		public static NSNotificationCenter DefaultCenter ()
		{
			return _ObjectCache._Create (typeof(NSNotificationCenter), UP_NSNotificationCenter_defaultCenter ()) as NSNotificationCenter;
		}

		public void AddObserver (string name, NSObject obj, EventHandler<NSNotificationEventArgs> handler)
		{
			// The closure captures obj, so the handler's sender is the object given here, not
			// anything taken from the notification.
			Action<NSNotification> callback = (notification) => handler (obj, new NSNotificationEventArgs (notification));
			// A null obj is sent as an empty string. The key from _CallbackCache._Add is what
			// native code calls back with, and the returned token identifies the native observer.
			string token = UP_NSNotificationCenter_addObserverForName_object_ (Uuid, name, (obj == null) ? "" : obj.Uuid, _CallbackCache._Add (_NotificationCallback, callback, this));
			lock (_observers) {
				_observers.Add (new _Observer { name = name, obj = obj, handler = handler, token = token });
			}
		}

		public void RemoveObserver (string name, NSObject obj, EventHandler<NSNotificationEventArgs> handler)
		{
			lock (_observers) {
				// Matching uses reference equality on obj and delegate equality on handler, so a
				// new lambda with the same body will not match. With duplicate registrations, each
				// call removes only the first match.
				_Observer found = _observers.Find (o => o.name == name && o.obj == obj && o.handler == handler);
				if (found != null) {
					_observers.Remove (found);
					UP_NSNotificationCenter_removeObserver_ (Uuid, found.token);
				}
			}
		}

		private static object _NotificationCallback (Delegate _callbackGeneric, Dictionary<string, object> args)
		{
			CoreXT.RunOnMainThread (
				() => {
				var callback = _callbackGeneric as Action<NSNotification>;
				// args["notification"] holds the notification's uuid string, which
				// _ObjectCache._Create turns into an NSNotification wrapper.
				callback (_ObjectCache._Create (typeof(NSNotification), args ["notification"] as string) as NSNotification);
			});
			// Returns null at once because the handler runs later on the main thread, so nothing
			// it returns reaches the native caller.
			return null;
		}
	}
}
