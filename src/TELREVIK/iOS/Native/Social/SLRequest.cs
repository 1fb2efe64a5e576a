/*
 * Builds and sends social-service requests through handle strings: Request passes the service
 * type, the method as an int, the URL's handle and the serialized parameters to an UP_ function,
 * and the object cache wraps the returned handle as an SLRequest. PerformRequest stores the
 * handler in the callback cache, and the static callback later rebuilds the response objects from
 * handles and calls the handler on the main thread.
 */
using System;
using System.Collections.Generic;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Accounts;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Social
{
public partial class SLRequest : NSObject
{
	static SLRequest()
	{
		if (_SocialInit._initialized)
		{
		}
	}

	public virtual ACAccount account
	{
		set
		{
			// A null account is sent as an empty handle string.
			UP_SLRequest_set_account(
				Uuid,
				value != null ? value.Uuid : ""
			);
		}
	}

	public static SLRequest Request(
		string serviceType,
		SLRequestMethod requestMethod,
		NSURL url,
		Dictionary<object, object> parameters
	)
	{
		string uuid = UP_SLRequest_requestForServiceType_requestMethod_URL_parameters_
(
			serviceType,
			(int)requestMethod,
			url != null ? url.Uuid : "",
			_Serializer._Serialize(parameters)
		);

		return _ObjectCache._Create(typeof(SLRequest), uuid) as SLRequest;
	}

	public virtual void PerformRequest(
		System.Action<NSData, NSHTTPURLResponse, NSError> handler
	)
	{
		UP_SLRequest_performRequestWithHandler_
(
			Uuid,
			handler != null ?
				_CallbackCache._Add(_performRequestWithHandler__handler_callback, handler, this) : ""
		);
	}

	private static object _performRequestWithHandler__handler_callback(
		Delegate _callbackGeneric, Dictionary<string, object> args
	)
	{
		// The work is queued on the main thread, so this method returns null before the handler
		// runs.
		CoreXT.RunOnMainThread(() => {
			System.Action<NSData, NSHTTPURLResponse, NSError> _callback = _callbackGeneric as System.Action<NSData, NSHTTPURLResponse, NSError>;

			// Each argument is a handle string under a fixed key, turned into a wrapper by the
			// object cache.
			NSData responseData = _ObjectCache._Create(typeof(NSData), args["responseData"] as string) as NSData;
			NSHTTPURLResponse urlResponse = _ObjectCache._Create(typeof(NSHTTPURLResponse), args["urlResponse"] as string) as NSHTTPURLResponse;
			NSError error = _ObjectCache._Create(typeof(NSError), args["error"] as string) as NSError;

			_callback(responseData, urlResponse, error);
		});

		return null;
	}
}
}
