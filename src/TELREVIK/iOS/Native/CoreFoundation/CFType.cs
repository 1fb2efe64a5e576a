using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.CoreFoundation
{
    /// <summary>
    /// Wraps a native Core Foundation value. Every conversion is a JSON round trip through the
    /// native serializer.
    /// </summary>
    public class CFType : _IosBaseClass
    {
        #region DLLImports
        [DllImport ("__Internal")]
        private static extern string UP_CFType_jsonSerialize(string uuid);
        [DllImport ("__Internal")]
        private static extern string UP_CFType_jsonDeserialize(string json);
        #endregion

        public CFType(_IosBaseClass._NewHelper helper) : base(_newHelper)
        {
        }

        /// <summary>
        /// Allocates nothing: such wrappers are handed their object by _ObjectCache.
        /// </summary>
        public CFType() : base(_newHelper)
        {
        }

        private CFType _referenced = null;
        private static Type[] s_constructorTypes = new Type[]
        {
            typeof(_IosBaseClass._NewHelper)
        };

        /// <summary>
        /// Returns a new wrapper of type T over this object's Uuid; no new native object is made. T
        /// needs a public constructor taking a _NewHelper, or cInfo is null and Invoke throws.
        /// </summary>
        public T Cast<T>() where T : CFType
        {
            Type t = typeof(T);
            ConstructorInfo cInfo = t.GetConstructor(s_constructorTypes);
            
            T wrapper = cInfo.Invoke(new object[]{_newHelper}) as T;
			
            wrapper._className = t.Name;
            
            wrapper._uuid = Uuid;
            // Keeps this instance reachable for as long as the cast view lives, since both share
            // one Uuid.
            wrapper._referenced = this;
            return wrapper;
        }

        /// <summary>
        /// Returns the deserialized value as a string, or null if it is not a string.
        /// </summary>
        public override String ToString()
        {
            return ToObject() as String;
        }

        /// <summary>
        /// Returns a C# int from a CFNumber
        /// </summary>
        public int ToInt()
        {
            // Convert.ToInt32 rounds fractional values to the nearest even number, so 2.5 gives 2
            // and 3.5 gives 4.
            return System.Convert.ToInt32(ToObject());
        }

        /// <summary>
        /// Returns a c# DateTime from a CFDate
        /// </summary>
        public DateTime ToDateTime()
        {
            // Throws if the deserialized value is not a DateTime, including when it is null.
            return (DateTime)ToObject();
        }

        /// <summary>
        /// Returns a .NET object deserialized from this CFType.
        /// </summary>
        public object ToObject()
        {
            // Every call crosses to native and parses again, so keep the result when reading it
            // repeatedly.
            string json = UP_CFType_jsonSerialize(this._uuid);
            return _Serializer._Deserialize(json);
        }

        /// <summary>
        /// Returns the deserialized value as a Dictionary, or null if it is not a dictionary.
        /// </summary>
        public Dictionary<object, object> ToDictionary()
        {
            return ToObject() as Dictionary<object, object>;
        }

        public static CFType FromObject(object obj)
        {
            // The value goes from C# to JSON to a new native object, whose id is then wrapped.
            string uuid = UP_CFType_jsonDeserialize(_Serializer._Serialize(obj));
            return _ObjectCache._Create(typeof(CFType), uuid) as CFType;
        }
    }
}
