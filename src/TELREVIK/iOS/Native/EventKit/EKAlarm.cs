/*
 * Allocates a native alarm on construction and lets callers set its absolute date, which is sent
 * as seconds since 1970-01-01 UTC.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.iOS.Native.EventKit
{

    public class EKAlarm : EKObject
    {


        static EKAlarm()
        {
            if (_PersonalInit._initialized)
            {
            }
        }

        public EKAlarm()
            : base( _IosBaseClass._newHelper )
        {
            string uuid = _IosBaseClass.UP_NSObject_alloc_init( "EKAlarm" );
            // A null or empty identifier means native allocation failed; the wrapper is then left
            // with a null _uuid instead of being bound through _Init.
            if ((uuid != null) && (uuid.Length > 0))
            {
                _Init( "EKAlarm", uuid );
            }
            else
            {
                _uuid = null;
            }
        }

        [DllImport ("__Internal")]
        protected static extern void UP_EKAlarm_set_absoluteDate(string objUuid, double value);

        public virtual System.DateTime absoluteDate {
            set {
                // Example: 1970-01-01 00:01:30 UTC sends 90.0; Local or Unspecified values are
                // first converted to UTC.
                UP_EKAlarm_set_absoluteDate(this.Uuid, (value.ToUniversalTime() - new System.DateTime(1970,1,1)).TotalSeconds);
            }
        }

    }

}
