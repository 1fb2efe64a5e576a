/*
 * Bridges native image-picker delegate calls to overridable C# methods. When the object is set up,
 * _InitImplementedMethods checks which of the two virtual methods a subclass overrides. For each
 * one it registers a static callback in the callback cache and tells the native object which
 * optional selectors to answer. When the native side calls back with an argument dictionary, the
 * static callback rebuilds the picker wrapper and the info dictionary, then runs the bound method
 * through CoreXT.RunOnMainThread.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using UnityEngine;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UIImagePickerControllerDelegate protocol.
    ///</summary>
    public class UIImagePickerControllerDelegate : _IosBaseDelegate{
        static UIImagePickerControllerDelegate(){
            if (_CoreInit._initialized){
            }
        }

        ///<summary>
        ///Creates a UIImagePickerControllerDelegate instance.
        ///</summary>
        /// <returns>The new UIImagePickerControllerDelegate instance.</returns>
        public UIImagePickerControllerDelegate() : base(_IosBaseClass._newHelper, "UP_UIImagePickerControllerDelegate"){}


        /// <summary>
        /// Holds the same delegate instance that is passed to the native handler setter.
        /// </summary>
        private System.Action<UIImagePickerController, Dictionary<object, object>> _imagePickerController_didFinishPickingMediaWithInfo__handler_ref;

        [DllImport("__Internal")]
        protected static extern void UP_UIImagePickerControllerDelegate_set__imagePickerController_didFinishPickingMediaWithInfo__handler(string objUuid, string value);
        private System.Action<UIImagePickerController> _imagePickerControllerDidCancel__handler_ref;

        [DllImport("__Internal")]
        protected static extern void UP_UIImagePickerControllerDelegate_set__imagePickerControllerDidCancel__handler(string objUuid, string value);
        /// <summary>
        /// A non-null value is stored in _CallbackCache with the static dispatcher and this object,
        /// and the returned key is sent to the native object. Null sends an empty string instead.
        /// </summary>
        private System.Action<UIImagePickerController, Dictionary<object, object>> _imagePickerController_didFinishPickingMediaWithInfo__handler{
            set{
              UP_UIImagePickerControllerDelegate_set__imagePickerController_didFinishPickingMediaWithInfo__handler(Uuid, (value != null) ? _CallbackCache._Add(_set__imagePickerController_didFinishPickingMediaWithInfo__handler_value_callback, value, this) : "");
            }
        }
        private System.Action<UIImagePickerController> _imagePickerControllerDidCancel__handler{
            set{
              UP_UIImagePickerControllerDelegate_set__imagePickerControllerDidCancel__handler(Uuid, (value != null) ? _CallbackCache._Add(_set__imagePickerControllerDidCancel__handler_value_callback, value, this) : "");
            }
        }
        protected override void _InitImplementedMethods(){
          base._InitImplementedMethods();
          Type selfType = typeof(UIImagePickerControllerDelegate);
          List<string> optionals = new List<string>();
          // Binding the virtual method and reading Method.DeclaringType tells whether a subclass
          // overrides it. For example, the picker's forwarder overrides both methods, so both
          // selectors are added. A plain UIImagePickerControllerDelegate overrides neither, so
          // nothing is registered.
          if(new System.Action<UIImagePickerController, Dictionary<object, object>>(DidFinishPickingMediaWithInfo).Method.DeclaringType != selfType){
            _imagePickerController_didFinishPickingMediaWithInfo__handler_ref = new System.Action<UIImagePickerController, Dictionary<object, object>>(DidFinishPickingMediaWithInfo);
            _imagePickerController_didFinishPickingMediaWithInfo__handler = _imagePickerController_didFinishPickingMediaWithInfo__handler_ref;
            optionals.Add("imagePickerController:didFinishPickingMediaWithInfo:");
          }
          if(new System.Action<UIImagePickerController>(DidCancel).Method.DeclaringType != selfType){
            _imagePickerControllerDidCancel__handler_ref = new System.Action<UIImagePickerController>(DidCancel);
            _imagePickerControllerDidCancel__handler = _imagePickerControllerDidCancel__handler_ref;
            optionals.Add("imagePickerControllerDidCancel:");
          }
          // The native optionals call is skipped when no method is overridden, leaving the
          // protocol with no optional selectors added.
          if(optionals.Count > 0){
            _IosBaseDelegate.UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(optionals));
          }
        }


        /// <summary>
        /// Empty defaults; only overriding them causes the matching native selector to be
        /// registered.
        /// </summary>
        public virtual void DidFinishPickingMediaWithInfo(UIImagePickerController picker, Dictionary<object, object> info){}


        public virtual void DidCancel(UIImagePickerController picker){}
        /// <summary>
        /// The args dictionary must hold a "picker" id and a serialized "info" entry. Both are
        /// decoded inside the main-thread action, and the dispatcher returns null to the native
        /// caller rather than a handler result.
        /// </summary>
        private static object _set__imagePickerController_didFinishPickingMediaWithInfo__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args){
          CoreXT.RunOnMainThread(
            () => {
              var callback = _callbackGeneric as System.Action<UIImagePickerController, Dictionary<object, object>>;
              UIImagePickerController picker = _ObjectCache._Create(typeof(UIImagePickerController), args["picker"] as string) as UIImagePickerController;
              Dictionary<object, object> info = _Serializer._Deserialize(args["info"]) as Dictionary<object, object>;
              callback(picker, info);
            });
          return null;
        }

        private static object _set__imagePickerControllerDidCancel__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args){
          CoreXT.RunOnMainThread(
            () => {
              var callback = _callbackGeneric as System.Action<UIImagePickerController>;
              UIImagePickerController picker = _ObjectCache._Create(typeof(UIImagePickerController), args["picker"] as string) as UIImagePickerController;
              callback(picker);
            });
          return null;
        }
    }

}
