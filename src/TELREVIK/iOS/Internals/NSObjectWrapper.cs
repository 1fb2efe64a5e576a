using System;
using System.Reflection;
using System.Collections.Generic;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Foundation;
using UnityEngine;

namespace TELREVIK.iOS.Internals
{
    /// <summary>
    /// Wraps native NSObjects in a C# object identified by an ID, keeping at most one live wrapper per ID.
    /// </summary>
    public class NSObjectWrapper
    {
        protected NSObject _nsObject;
        private string _id;

        /// <summary>
        /// Weak references let wrappers be collected; the finalizer then removes the entry by ID.
        /// </summary>
        private static Dictionary<string, WeakReference> _wrappers = new Dictionary<string, WeakReference>();

        public string ID
        {
            get { return _id; }
        }

        /// <summary>
        /// A null or empty id falls back to the native object's Uuid, the same rule CreateWrapper
        /// uses.
        /// </summary>
        protected virtual void _InitWrapper(NSObject nsObj, string id = null)
        {
            _nsObject = nsObj;

            if (id == null || id.Length == 0)
            {
                id = nsObj.Uuid;
            }

            _id = id;
        }

        /// <summary>
        /// When a wrapper is reclaimed, remove its dead entry from the wrapper table. A live entry
        /// under the same ID belongs to a newer wrapper and stays.
        /// </summary>
        ~NSObjectWrapper()
        {
            lock (_wrappers)
            {
                WeakReference valueWr = null;
                if (_id != null && _wrappers.TryGetValue(_id, out valueWr) && !valueWr.IsAlive)
                {
                    _wrappers.Remove(_id);
                }
            }
        }

        public override String ToString()
        {
            return string.Format("[NSObjectWrapper: ID={0}]", ID);
        }

        #region Static Methods

        public static NSObjectWrapper GetWrapper(string id)
        {
            if (id == null || id.Length == 0)
            {
                return null;
            }

            lock (_wrappers)
            {
                WeakReference valueWr = null;

                // A dead reference counts as absent. Its entry stays until the finalizer removes
                // it or CreateWrapper overwrites it.
                if (_wrappers.TryGetValue(id, out valueWr) && valueWr.IsAlive)
                {
                    return valueWr.Target as NSObjectWrapper;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the live wrapper for the ID if there is one, whatever its type; otherwise it
        /// builds one. A null nsObj gives null. type must derive from NSObjectWrapper and have a
        /// public parameterless constructor; failures are logged and give null.
        /// </summary>
        public static NSObjectWrapper CreateWrapper(Type type, NSObject nsObj, string id = null)
        {
            lock (_wrappers)
            {
                if (nsObj == null)
                {
                    return null;
                }

                if (id == null || id.Length == 0)
                {
                    id = nsObj.Uuid;
                }

                // GetWrapper takes the same lock again. Monitor locks are reentrant, so this does
                // not deadlock.
                NSObjectWrapper wrapper = NSObjectWrapper.GetWrapper(id);
                if (wrapper != null)
                {
                    return wrapper;
                }

                /* wrapper types must be derived from NSObjectWrapper */
                if (!type.IsSubclassOf(typeof(NSObjectWrapper)))
                {
                    return null;
                }

                try
                {
                    // Public parameterless constructor
                    ConstructorInfo defaultCons = type.GetConstructor(new Type[] { });

                    // Makes a new instance
                    wrapper = defaultCons.Invoke(new object[] { }) as NSObjectWrapper;

                    // Initializes the wrapper with the NSObject and id.
                    wrapper._InitWrapper(nsObj, id);

                    // The entry is assigned rather than added because a dead reference may still
                    // sit under this id.
                    _wrappers[id] = new WeakReference(wrapper);

                    return wrapper;
                }
                catch (Exception e)
                {
                    Debug.Log("cannot create: " + e);
                }
                return null;
            }
        }
        #endregion
    }
}
