/*
 * Wraps a native image picker behind a string id held by the base class, and exposes its camera
 * device, source type and delegate as properties that call native functions. The two events use
 * one private forwarder delegate. It is made on the first subscription, installed as the native
 * delegate, and raises the stored handlers when the native picker reports a result or a cancel.
 * Subscribing to either event replaces any delegate assigned earlier through Delegate. The nested
 * event-args class carries the info dictionary.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using UnityEngine;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UIImagePickerController.
    ///</summary>
    public class UIImagePickerController : UINavigationController{
        /// <summary>
        /// Named after the UIKit media-info keys, for looking up entries in the info dictionary
        /// handed to DidFinishPickingMediaWithInfo handlers.
        /// </summary>
        public const string EditedImage = "UIImagePickerControllerEditedImage";
        public const string ReferenceURL = "UIImagePickerControllerReferenceURL";
        public const string MediaType = "UIImagePickerControllerMediaType";
        public const string OriginalImage = "UIImagePickerControllerOriginalImage";
        public const string MediaURL = "UIImagePickerControllerMediaURL";
        public const string MediaMetadata = "UIImagePickerControllerMediaMetadata";
        public const string CropRect = "UIImagePickerControllerCropRect";

        /// <summary>
        /// Forwarder shared by both events, so subscribing to DidCancel and
        /// DidFinishPickingMediaWithInfo installs a single native delegate. It stays null until the
        /// first add, which is why the remove accessors check it.
        /// </summary>
        private UIImagePickerController._UIImagePickerControllerDelegate _Delegate;

        /// <summary>
        /// Reading _CoreInit._initialized makes the runtime run _CoreInit's static initialization
        /// before this type is used; the empty branch does nothing more.
        /// </summary>
        static UIImagePickerController(){
            if (_CoreInit._initialized){
            }
        }

        ///<summary>
        ///Creates a UIImagePickerController instance.
        ///</summary>
        /// <returns>The new UIImagePickerController instance.</returns>
        public UIImagePickerController() : base(_IosBaseClass._newHelper){
            // The native side returns the new object's id; a null or empty id leaves _uuid null
            // instead of registering the wrapper.
            string newObj = _IosBaseClass.UP_NSObject_alloc_init("UIImagePickerController");
            if (newObj != null && newObj.Length > 0){
              _Init("UIImagePickerController", newObj);
            } else {
              _uuid = null;
            }
        }


        [DllImport("__Internal")]
        protected static extern void UP_UIImagePickerController_set_cameraDevice(string objUuid, uint value);
        public virtual UIImagePickerControllerCameraDevice cameraDevice
        {
          set
          {
            UP_UIImagePickerController_set_cameraDevice(Uuid, (uint) value);
          }
        }


        [DllImport("__Internal")]
        protected static extern string UP_UIImagePickerController_get_delegate(string objUuid);
        [DllImport("__Internal")]
        protected static extern void UP_UIImagePickerController_set_delegate(string objUuid, string value);
        /// <summary>
        /// The getter turns the native delegate id back into a wrapper through the object cache,
        /// and the setter passes an empty string for null.
        /// </summary>
        public virtual UIImagePickerControllerDelegate Delegate
        {
          get
          {
            string objUuid = UP_UIImagePickerController_get_delegate(Uuid);
            return _ObjectCache._Create(typeof(UIImagePickerControllerDelegate), objUuid) as UIImagePickerControllerDelegate;
          }
          set
          {
            UP_UIImagePickerController_set_delegate(Uuid, (value == null) ? "" : value.Uuid);
          }
        }


        [DllImport("__Internal")]
        protected static extern void UP_UIImagePickerController_set_sourceType(string objUuid, uint value);
        public virtual UIImagePickerControllerSourceType sourceType
        {
          set
          {
            UP_UIImagePickerController_set_sourceType(Uuid, (uint) value);
          }
        }
        

        /// <summary>
        /// Invoked when the receiver user has finished picking an image or movie.
        /// </summary>
        public event EventHandler<DidFinishPickingMediaWithInfoEventArgs> DidFinishPickingMediaWithInfo{
            add{
                if(_Delegate == null){
                    _Delegate = new _UIImagePickerControllerDelegate();
                }
                // The property getter makes a native call on every subscription; the forwarder is
                // reinstalled only when something else has become the native delegate since.
                if(Delegate != _Delegate){
                    Delegate = _Delegate;
                }
                _Delegate._DidFinishPickingMediaWithInfoHandlers += value;
            }
            remove{
                // Removing only detaches the handler: the forwarder remains the native delegate
                // and does nothing once its handler list is empty.
                if(_Delegate != null){
                    _Delegate._DidFinishPickingMediaWithInfoHandlers -= value;
                }
            }
        }
        /// <summary>
        /// Invoked when the receiver controller was canceled.
        /// </summary>
        public event EventHandler<EventArgs> DidCancel{
            add{
                if(_Delegate == null){
                    _Delegate = new _UIImagePickerControllerDelegate();
                }
                if(Delegate != _Delegate){
                    Delegate = _Delegate;
                }
                _Delegate._DidCancelHandlers += value;
            }
            remove{
                if(_Delegate != null){
                    _Delegate._DidCancelHandlers -= value;
                }
            }
        }
        /// <summary>
        /// Overrides both protocol methods, so the base _InitImplementedMethods sees a declaring
        /// type other than UIImagePickerControllerDelegate and registers both selectors with the
        /// native side.
        /// </summary>
        internal class _UIImagePickerControllerDelegate : UIImagePickerControllerDelegate{
            internal EventHandler<UIImagePickerController.DidFinishPickingMediaWithInfoEventArgs> _DidFinishPickingMediaWithInfoHandlers;

            internal EventHandler<EventArgs> _DidCancelHandlers;
            
            public _UIImagePickerControllerDelegate() : base(){}
            #region implemented abstract members or virtual methods of UIImagePickerControllerDelegate
            public override void DidFinishPickingMediaWithInfo (UIImagePickerController picker, Dictionary<object, object> info){
              if(_DidFinishPickingMediaWithInfoHandlers != null){
                _DidFinishPickingMediaWithInfoHandlers(picker, new UIImagePickerController.DidFinishPickingMediaWithInfoEventArgs(info));
              }
            }

            public override void DidCancel (UIImagePickerController picker){
              if(_DidCancelHandlers != null){
                _DidCancelHandlers(picker, EventArgs.Empty);
              }
            }
            #endregion
        }

        public class DidFinishPickingMediaWithInfoEventArgs : EventArgs{
            public readonly Dictionary<object, object> info;
            public DidFinishPickingMediaWithInfoEventArgs(Dictionary<object, object> info) : base(){
                this.info = info;
            }
        }
    }

}
