/*
 * Wraps a native geocoder whose only operation is reverse geocoding with a completion.
 * ReverseGeocodeLocation registers the managed completion in _CallbackCache with a static thunk
 * and passes the key, plus the location's uuid, to native code. When native code answers, the
 * thunk deserializes the placemark payload, wraps the error uuid, and runs the completion on the
 * main thread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreLocation {
	public class CLGeocoder : NSObject {

		#region Native Methods
		[DllImport ("__Internal", EntryPoint="UP_CLGeocoder_reverseGeocodeLocation_completionHandler_")]
		protected static extern void UP_CLGeocoder_reverseGeocodeLocation_completionHandler_(
			 string objUuid
			,string location
			,string completionHandler
		);

		#endregion

		// Suppress a C# warning that we'll never use the static constructor. That's okay.
#pragma warning disable 169
		static CLGeocoder()
		{
			// just to ensure that the static constructor of _PersonalInit happens before we register
			// callbacks in our constructor and the calling app's stuff.
			if ( _PersonalInit._initialized ) { }
		} // static constructor
#pragma warning restore 169

		#region callbacks

		#region delegates

		#endregion // delegates

		#region Completion delegates

		private static _CallbackCache.HelperDelegate _completionHelper0;

		private static _CallbackCache.HelperDelegate _completionHelper1;

		private static _CallbackCache.HelperDelegate _completionHelper2;

		private static _CallbackCache.HelperDelegate _completionHelper3;
		#endregion // Completion delegates

		#region _completion_callback methods

		#region Completion _completion_callback methods

		/// <summary>
		/// args must hold "placemark" and "error"; a missing key throws when the queued work runs.
		/// </summary>
		private static object _reverseGeocodeLocation_completionHandler__completionHandler_callback( Delegate _callbackGeneric, Dictionary<string, object> args )
		{
			// The completion is queued for the main thread and null is returned immediately.
			CoreXT.RunOnMainThread( delegate {
				Action<object[], NSError> completionHandler = _callbackGeneric as Action<object[], NSError>;
				// The as-cast yields null when the deserialized payload is not an object array.
				var placemarks = _Serializer._Deserialize(args["placemark"]) as object[];
				var error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;
				completionHandler(placemarks, error);
			} );
			return null;
		}

		#endregion // Completion _completion_callback methods

		#endregion // _completion_callback methods

		#endregion // callbacks

		public CLGeocoder() : base( _IosBaseClass._newHelper )
		{
			var _retval = UP_NSObject_alloc_init( "CLGeocoder" );
			// A null or empty uuid leaves _uuid null instead of throwing.
			if ( _retval != null && _retval.Length > 0 )
				_Init( "CLGeocoder", _retval );
			else
				_uuid = null;
		}

		public virtual void ReverseGeocodeLocation( CLLocation location, Action<object[], NSError> completionHandler )
		{
			// A null location or completion is sent as an empty string; with no completion nothing
			// is registered in the cache.
			UP_CLGeocoder_reverseGeocodeLocation_completionHandler_( Uuid, location == null ? "" : location.Uuid, completionHandler == null ? "" : _CallbackCache._Add( _reverseGeocodeLocation_completionHandler__completionHandler_callback, completionHandler, this ) );
		}

	} // class CLGeocoder

} // namespace TELREVIK.iOS.Native.CoreLocation
