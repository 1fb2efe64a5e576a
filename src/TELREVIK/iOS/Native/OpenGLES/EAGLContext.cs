// EAGLContext.cs
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;
using UnityEngine;

namespace TELREVIK.iOS.Native.OpenGLES 
{
    /// <summary>
    /// Values are passed to the native constructor as plain integers through the cast in
    /// EAGLContext.
    /// </summary>
    public enum EAGLRenderingAPI
    {
		S1 = 1,
		S2 = 2,
    }

	/// <summary>
	/// Wraps a native rendering context. It can be given to CIContext.Context, which sends its Uuid
	/// to native code.
	/// </summary>
	public class EAGLContext : NSObject
	{
        [DllImport ("__Internal")]
	    protected static extern string UP_EAGLContext_alloc_initWithAPI_(string className, int api);

		static EAGLContext()
		{
			// Forces _CoreImageInit to finish native setup before the extern constructor below can
			// run.
			if (_CoreImageInit._initialized) {}
		}
		
		public EAGLContext(EAGLRenderingAPI api)
		: base(_IosBaseClass._newHelper)
		{
			// The enum is cast to int, so S1 is sent as 1 and S2 as 2.
			string uuid = UP_EAGLContext_alloc_initWithAPI_("EAGLContext", (int)api);
			// On a null or empty identifier the wrapper keeps a null _uuid. CIContext.Context then
			// forwards that null Uuid, since it only replaces a null context with an empty string.
			if(uuid != null && uuid.Length>0)
			{
				_Init("EAGLContext", uuid);
			} else 
			{
				_uuid = null;
			}
		}
	}
}
