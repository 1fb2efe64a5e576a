/*
 * Base wrapper for Foundation objects. Every native call is keyed by the object's _uuid string.
 * Values for key-value access cross the native boundary as strings: _Serializer encodes them on
 * the way in and decodes them on the way out.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.Foundation
{
    public class NSObject : _IosBaseClass
    {
        #region DLLImports
        [DllImport ("__Internal")]
        private static extern bool UP_NSObject_respondsToSelector(string objUuid, string selectorName);
        [DllImport ("__Internal")]
        protected static extern bool UP_NSObject_instancesRespondToSelector(string className, string selectorName);
        [DllImport ("__Internal")]
        private static extern void UP_NSObject_setValue_forKey_(string objUuid, string valueJson, string key);
        [DllImport ("__Internal")]
        private static extern string UP_NSObject_valueForKey_(string objUuid, string key);
        #endregion

        public NSObject(_IosBaseClass._NewHelper helper) : base(_newHelper)
        {
        }

        /// <summary>
        /// Allocates nothing: such wrappers are handed their object by _ObjectCache.
        /// </summary>
        public NSObject() : base(_newHelper)
        {
        }

        /// <summary>
        /// True when no native object is attached, for example after a failed allocation in a
        /// subclass constructor.
        /// </summary>
        public bool IsNil
        {
            get { return _uuid == null; }
        }

        public bool RespondsToSelector(string selectorName)
        {
            return UP_NSObject_respondsToSelector(this._uuid, selectorName);
        }

        /// <summary>
        /// The value is serialized first, so it must be a type _Serializer can encode.
        /// </summary>
        public void SetValueForKey(object value, string key)
        {
            UP_NSObject_setValue_forKey_(this._uuid, _Serializer._Serialize(value), key);
        }

        public object ValueForKey(string key)
        {
            return _Serializer._Deserialize(UP_NSObject_valueForKey_(this._uuid, key));
        }
    }
}
