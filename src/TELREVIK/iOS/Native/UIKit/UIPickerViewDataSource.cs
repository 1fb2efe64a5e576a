/*
 * Adapts the two required picker data-source methods for the native side. Because both methods are
 * abstract, _InitImplementedMethods always binds both to static dispatchers stored in the callback
 * cache and hands their keys to the native object. When native code asks for a count, the
 * dispatcher rebuilds the picker wrapper from its id and any arguments, calls the bound method on
 * the calling thread, and returns the integer serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using UnityEngine;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UIPickerViewDataSource protocol.
    ///</summary>
    public abstract class UIPickerViewDataSource : _IosBaseDelegate{
        static UIPickerViewDataSource(){
            if (_CoreInit._initialized){
            }
        }

        ///<summary>
        ///Creates a UIPickerViewDataSource instance.
        ///</summary>
        /// <returns>The new UIPickerViewDataSource instance.</returns>
        public UIPickerViewDataSource() : base(_IosBaseClass._newHelper, "UP_UIPickerViewDataSource"){}


        private System.Func<UIPickerView, int> _numberOfComponentsInPickerView__handler_ref;

        [DllImport("__Internal")]
        protected static extern void UP_UIPickerViewDataSource_set__numberOfComponentsInPickerView__handler(string objUuid, string value);
        private System.Func<UIPickerView, int, int> _pickerView_numberOfRowsInComponent__handler_ref;

        [DllImport("__Internal")]
        protected static extern void UP_UIPickerViewDataSource_set__pickerView_numberOfRowsInComponent__handler(string objUuid, string value);
        private System.Func<UIPickerView, int> _numberOfComponentsInPickerView__handler{
            set{
              // A non-null function is stored in _CallbackCache with its dispatcher and this
              // object, and the resulting key goes to native. Null clears it with an empty string.
              UP_UIPickerViewDataSource_set__numberOfComponentsInPickerView__handler(Uuid, (value != null) ? _CallbackCache._Add(_set__numberOfComponentsInPickerView__handler_value_callback, value, this) : "");
            }
        }
        private System.Func<UIPickerView, int, int> _pickerView_numberOfRowsInComponent__handler{
            set{
              UP_UIPickerViewDataSource_set__pickerView_numberOfRowsInComponent__handler(Uuid, (value != null) ? _CallbackCache._Add(_set__pickerView_numberOfRowsInComponent__handler_value_callback, value, this) : "");
            }
        }
        /// <summary>
        /// No override test and no optionals call here: both handlers are set unconditionally,
        /// since every concrete subclass must implement both methods.
        /// </summary>
        protected override void _InitImplementedMethods(){
          base._InitImplementedMethods();
            _numberOfComponentsInPickerView__handler_ref = new System.Func<UIPickerView, int>(NumberOfComponentsIn);
            _numberOfComponentsInPickerView__handler = _numberOfComponentsInPickerView__handler_ref;
            _pickerView_numberOfRowsInComponent__handler_ref = new System.Func<UIPickerView, int, int>(NumberOfRowsInComponent);
            _pickerView_numberOfRowsInComponent__handler = _pickerView_numberOfRowsInComponent__handler_ref;
        }


        public abstract int NumberOfComponentsIn(UIPickerView pickerView);


        public abstract int NumberOfRowsInComponent(UIPickerView pickerView, int component);
        private static object _set__numberOfComponentsInPickerView__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args){
          var callback = _callbackGeneric as System.Func<UIPickerView, int>;
          UIPickerView picker = _ObjectCache._Create(typeof(UIPickerView), args["pickerView"] as string) as UIPickerView;
          // Runs the handler on the calling thread, not through RunOnMainThread, because its
          // result must be serialized and returned to the native caller.
          return _Serializer._Serialize(callback(picker));
        }

        private static object _set__pickerView_numberOfRowsInComponent__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args){
          var callback = _callbackGeneric as System.Func<UIPickerView, int, int>;
          UIPickerView picker = _ObjectCache._Create(typeof(UIPickerView), args["pickerView"] as string) as UIPickerView;
          // Convert.ChangeType accepts any boxed numeric value, so a component sent as a long 1L
          // arrives as the int 1.
          int component = (int) Convert.ChangeType(args["component"], typeof(int));
          return _Serializer._Serialize(callback(picker, component));
        }
    }

}
