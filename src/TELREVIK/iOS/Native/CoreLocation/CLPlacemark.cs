/*
 * Wraps a native placemark addressed by its Uuid string, with read-only getters that call natively
 * linked functions; the name comes back as a plain string, the address dictionary as a serialized
 * string that is decoded here.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.CoreLocation
{
    public class CLPlacemark : NSObject
    {


        static CLPlacemark()
        {
            // Reading this static field runs _PersonalInit's static constructor, so native setup
            // has finished before any member here is used.
            if (_PersonalInit._initialized)
            {
            }
        }

        [DllImport ("__Internal")]
        protected static extern string UP_CLPlacemark_get_addressDictionary(string objUuid);

        public virtual Dictionary<object, object> addressDictionary {
            get {
                string res = UP_CLPlacemark_get_addressDictionary(this.Uuid);
                // The result is null when the decoded value is not a Dictionary<object, object>,
                // because the cast uses as.
                return _Serializer._Deserialize(res) as Dictionary<object, object>;
            }
        }

        [DllImport ("__Internal")]
        protected static extern string UP_CLPlacemark_get_name(string objUuid);

        public virtual string name {
            get {
                return UP_CLPlacemark_get_name(this.Uuid);
            }
        }
    }

}
