/*
 * Allocates a native structured location on construction and exposes its geolocation, readable and
 * writable and wrapped as CLLocation, plus a write-only title, all addressed by this wrapper's
 * Uuid.
 */
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.EventKit
{
    public class EKStructuredLocation : EKObject
    {


        static EKStructuredLocation()
        {
            if (_PersonalInit._initialized)
            {
            }
        }

        public EKStructuredLocation()
            : base( _IosBaseClass._newHelper )
        {
            string uuid = _IosBaseClass.UP_NSObject_alloc_init( "EKStructuredLocation" );
            // A null or empty identifier means allocation failed; _uuid is then left null.
            if ((uuid != null) && (uuid.Length > 0))
            {
                _Init( "EKStructuredLocation", uuid );
            }
            else
            {
                _uuid = null;
            }
        }

        [DllImport ("__Internal")]
        protected static extern string UP_EKStructuredLocation_get_geoLocation(string objUuid);

        [DllImport ("__Internal")]
        protected static extern void UP_EKStructuredLocation_set_geoLocation(string objUuid, string value);

        public virtual CoreLocation.CLLocation geoLocation {
            get {
                string res = UP_EKStructuredLocation_get_geoLocation(this.Uuid);
                // The identifier is turned into a CLLocation wrapper; the as cast gives null if
                // the object is of another type.
                return _ObjectCache._Create( typeof(CoreLocation.CLLocation), res ) as CoreLocation.CLLocation;
            }
            set {
                // Clearing with null sends an empty string, not a null pointer.
                UP_EKStructuredLocation_set_geoLocation(this.Uuid, (value == null) ? "" : value.Uuid);
            }
        }

        [DllImport ("__Internal")]
        protected static extern void UP_EKStructuredLocation_set_title(string objUuid, string value);

        public virtual string title {
            set {
                // The title has no getter, so it cannot be read back here.
                UP_EKStructuredLocation_set_title(this.Uuid, value);
            }
        }
    }

}
