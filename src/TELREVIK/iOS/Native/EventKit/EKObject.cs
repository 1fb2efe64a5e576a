using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.EventKit
{
    public class EKObject : NSObject
    {

        static EKObject()
        {
            if (_PersonalInit._initialized)
            {
            }
        }

        /// <summary>
        /// Forwards the helper to the base without allocating. Subclasses either allocate
        /// themselves or are wrapped from an existing id.
        /// </summary>
        public EKObject( _IosBaseClass._NewHelper helper )
            : base( helper )
        {
        }

        /// <summary>
        /// Allocates nothing: such wrappers are handed their object by _ObjectCache.
        /// </summary>
        public EKObject()
            : base( _IosBaseClass._newHelper )
        {
        }

    }

}
