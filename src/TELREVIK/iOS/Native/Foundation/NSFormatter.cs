/*
 * Base wrapper for native formatter objects. Its constructor allocates nothing, so each subclass
 * allocates its own native object.
 */
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
	public class NSFormatter : NSObject
	{   
		static NSFormatter()
		{
			if(_CoreInit._initialized)
			{
			}
		}
		
		public NSFormatter(_IosBaseClass._NewHelper helper) : base(helper)
		{
		}
	}
}
