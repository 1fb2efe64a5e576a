/*
 * Lets a managed subclass answer native picker-view delegate calls. _InitImplementedMethods finds
 * which of five virtual callbacks a subclass overrides. For each one it keeps a bound delegate in
 * a _ref field and registers it through a private setter, which hands it with a static callback to
 * _CallbackCache._Add and sends the resulting string to native code. The matching selector names
 * then go across in one serialized list. Each static callback casts its Delegate argument back,
 * rebuilds wrappers and ints from the argument dictionary, and calls the override.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UIPickerViewDelegate protocol.
    ///</summary>
    public class UIPickerViewDelegate : _IosBaseDelegate{
        static UIPickerViewDelegate(){
            if (_CoreInit._initialized){
            }
        }

        ///<summary>
        ///Creates a UIPickerViewDelegate instance.
        ///</summary>
        public UIPickerViewDelegate() : base(_IosBaseClass._newHelper, "UP_UIPickerViewDelegate"){}

        /// <summary>
        /// Holds the same delegate instance that the setter below registers, so this object keeps
        /// its own reference to it.
        /// </summary>
        private System.Action<UIPickerView, int, int> _pickerView_didSelectRow_inComponent__handler_ref;

        [DllImport("__Internal")]
        protected static extern void UP_UIPickerViewDelegate_set__pickerView_didSelectRow_inComponent__handler(string objUuid, string value);
        /// <summary>
        /// The setter is write-only. A non-null value is registered with _CallbackCache together
        /// with its static callback and this instance, and the returned string goes to native code.
        /// Null sends an empty string instead.
        /// </summary>
        private System.Action<UIPickerView, int, int> _pickerView_didSelectRow_inComponent__handler{
            set{
              UP_UIPickerViewDelegate_set__pickerView_didSelectRow_inComponent__handler(Uuid, (value != null) ? _CallbackCache._Add(_set__pickerView_didSelectRow_inComponent__handler_value_callback, value, this) : "");
            }
        }
        /// <summary>
        /// Unlike the selection Action, the Func fields return values to native code, so their
        /// callbacks answer on the spot instead of queueing work.
        /// </summary>
        private System.Func<UIPickerView, int, float> _pickerView_rowHeightForComponent__handler_ref;

        [DllImport("__Internal")]
        protected static extern void UP_UIPickerViewDelegate_set__pickerView_rowHeightForComponent__handler(string objUuid, string value);
        private System.Func<UIPickerView, int, float> _pickerView_rowHeightForComponent__handler{
            set{
              UP_UIPickerViewDelegate_set__pickerView_rowHeightForComponent__handler(Uuid, (value != null) ? _CallbackCache._Add(_set__pickerView_rowHeightForComponent__handler_value_callback, value, this) : "");
            }
        }
        private System.Func<UIPickerView, int, float> _pickerView_widthForComponent__handler_ref;

        [DllImport("__Internal")]
        protected static extern void UP_UIPickerViewDelegate_set__pickerView_widthForComponent__handler(string objUuid, string value);
        private System.Func<UIPickerView, int, float> _pickerView_widthForComponent__handler{
            set{
              UP_UIPickerViewDelegate_set__pickerView_widthForComponent__handler(Uuid, (value != null) ? _CallbackCache._Add(_set__pickerView_widthForComponent__handler_value_callback, value, this) : "");
            }
        }
        private System.Func<UIPickerView, int, int, string> _pickerView_titleForRow_forComponent__handler_ref;

        [DllImport("__Internal")]
        protected static extern void UP_UIPickerViewDelegate_set__pickerView_titleForRow_forComponent__handler(string objUuid, string value);
        private System.Func<UIPickerView, int, int, string> _pickerView_titleForRow_forComponent__handler{
            set{
              UP_UIPickerViewDelegate_set__pickerView_titleForRow_forComponent__handler(Uuid, (value != null) ? _CallbackCache._Add(_set__pickerView_titleForRow_forComponent__handler_value_callback, value, this) : "");
            }
        }
        private System.Func<UIPickerView, int, int, UIView, UIView> _pickerView_viewForRow_forComponent_reusingView__handler_ref;

        [DllImport("__Internal")]
        protected static extern void UP_UIPickerViewDelegate_set__pickerView_viewForRow_forComponent_reusingView__handler(string objUuid, string value);
        private System.Func<UIPickerView, int, int, UIView, UIView> _pickerView_viewForRow_forComponent_reusingView__handler{
            set{
              UP_UIPickerViewDelegate_set__pickerView_viewForRow_forComponent_reusingView__handler(Uuid, (value != null) ? _CallbackCache._Add(_set__pickerView_viewForRow_forComponent_reusingView__handler_value_callback, value, this) : "");
            }
        }
        /// <summary>
        /// Wires only the methods a subclass overrides, as UIImagePickerControllerDelegate does.
        /// </summary>
        protected override void _InitImplementedMethods(){
          base._InitImplementedMethods();
          Type selfType = typeof(UIPickerViewDelegate);
          List<string> optionals = new List<string>();
          // A method group bound to this instance resolves to the most derived override. Its
          // DeclaringType therefore differs from UIPickerViewDelegate only when a subclass
          // overrides the method. For example, a subclass that overrides only TitleForRow passes
          // just that test and sends one selector.
          if(new System.Action<UIPickerView, int, int>(DidSelectRow).Method.DeclaringType != selfType){
            // The bound delegate goes into the _ref field before the setter registers it, so the
            // object references the exact instance handed to _CallbackCache.
            _pickerView_didSelectRow_inComponent__handler_ref = new System.Action<UIPickerView, int, int>(DidSelectRow);
            _pickerView_didSelectRow_inComponent__handler = _pickerView_didSelectRow_inComponent__handler_ref;
            // The selector string names the native method this override answers; keep its
            // spelling, colons included, in step with the override it guards.
            optionals.Add("pickerView:didSelectRow:inComponent:");
          }
          if(new System.Func<UIPickerView, int, float>(RowHeightForComponent).Method.DeclaringType != selfType){
            _pickerView_rowHeightForComponent__handler_ref = new System.Func<UIPickerView, int, float>(RowHeightForComponent);
            _pickerView_rowHeightForComponent__handler = _pickerView_rowHeightForComponent__handler_ref;
            optionals.Add("pickerView:rowHeightForComponent:");
          }
          if(new System.Func<UIPickerView, int, float>(WidthForComponent).Method.DeclaringType != selfType){
            _pickerView_widthForComponent__handler_ref = new System.Func<UIPickerView, int, float>(WidthForComponent);
            _pickerView_widthForComponent__handler = _pickerView_widthForComponent__handler_ref;
            optionals.Add("pickerView:widthForComponent:");
          }
          if(new System.Func<UIPickerView, int, int, string>(TitleForRow).Method.DeclaringType != selfType){
            _pickerView_titleForRow_forComponent__handler_ref = new System.Func<UIPickerView, int, int, string>(TitleForRow);
            _pickerView_titleForRow_forComponent__handler = _pickerView_titleForRow_forComponent__handler_ref;
            optionals.Add("pickerView:titleForRow:forComponent:");
          }
          if(new System.Func<UIPickerView, int, int, UIView, UIView>(ViewForRow).Method.DeclaringType != selfType){
            _pickerView_viewForRow_forComponent_reusingView__handler_ref = new System.Func<UIPickerView, int, int, UIView, UIView>(ViewForRow);
            _pickerView_viewForRow_forComponent_reusingView__handler = _pickerView_viewForRow_forComponent_reusingView__handler_ref;
            optionals.Add("pickerView:viewForRow:forComponent:reusingView:");
          }
          // Nothing is sent when no method is overridden. Otherwise the whole list is serialized
          // once and sent with this object's Uuid in a single native call.
          if(optionals.Count > 0){
            _IosBaseDelegate.UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(optionals));
          }
        }


        /// <summary>
        /// These base bodies are never wired, because registration requires a declaring type other
        /// than UIPickerViewDelegate. Their defaults of 0 and null reach native code only through
        /// an override that calls base.
        /// </summary>
        public virtual void DidSelectRow(UIPickerView pickerView, int row, int component){}

        public virtual float RowHeightForComponent(UIPickerView pickerView, int component){return 0;}

        public virtual float WidthForComponent(UIPickerView pickerView, int component){return 0;}

        public virtual string TitleForRow(UIPickerView pickerView, int row, int component){return null;}

        public virtual UIView ViewForRow(UIPickerView pickerView, int row, int component, UIView view){return null;}

        /// <summary>
        /// Posted to the main thread; returns null before the handler runs.
        /// </summary>
        private static object _set__pickerView_didSelectRow_inComponent__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args){
          CoreXT.RunOnMainThread(
            () => {
              // Arguments are read inside the posted lambda, so args must still hold pickerView,
              // row and component when the main thread runs it. A missing key throws
              // KeyNotFoundException there, not in the caller.
              var callback = _callbackGeneric as System.Action<UIPickerView, int, int>;
              // The pickerView entry is expected to be a string; any other type makes as yield
              // null, and _Create then receives null.
              UIPickerView picker = _ObjectCache._Create(typeof(UIPickerView), args["pickerView"] as string) as UIPickerView;
            // Convert.ChangeType accepts any IConvertible form: a long 3, a double 3.0 or the
            // string "3" all become int 3. A value outside the int range throws OverflowException.
            int row = (int) Convert.ChangeType(args["row"], typeof(int));
            int component = (int) Convert.ChangeType(args["component"], typeof(int));
              callback(picker, row, component);
            });
          return null;
        }

        /// <summary>
        /// Runs on the calling thread; the answer is returned serialized.
        /// </summary>
        private static object _set__pickerView_rowHeightForComponent__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args){
          var callback = _callbackGeneric as System.Func<UIPickerView, int, float>;
          UIPickerView picker = _ObjectCache._Create(typeof(UIPickerView), args["pickerView"] as string) as UIPickerView;
          int component = (int) Convert.ChangeType(args["component"], typeof(int));
          // The override runs synchronously on whatever thread invoked this callback, unlike
          // DidSelectRow, which is queued to the main thread.
          return _Serializer._Serialize(callback(picker, component));
        }

        /// <summary>
        /// Runs on the calling thread; the answer is returned serialized.
        /// </summary>
        private static object _set__pickerView_widthForComponent__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args){
          var callback = _callbackGeneric as System.Func<UIPickerView, int, float>;
          UIPickerView picker = _ObjectCache._Create(typeof(UIPickerView), args["pickerView"] as string) as UIPickerView;
          // The width callback matches the row-height callback except for the delegate it
          // receives; only component is read, with no row.
          int component = (int) Convert.ChangeType(args["component"], typeof(int));
          return _Serializer._Serialize(callback(picker, component));
        }

        /// <summary>
        /// Runs on the calling thread; the answer is returned serialized.
        /// </summary>
        private static object _set__pickerView_titleForRow_forComponent__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args){
          var callback = _callbackGeneric as System.Func<UIPickerView, int, int, string>;
          UIPickerView picker = _ObjectCache._Create(typeof(UIPickerView), args["pickerView"] as string) as UIPickerView;
          // Row and component use the same conversion as the selection callback, but they are read
          // at once, so a bad or missing entry throws straight to the caller.
          int row = (int) Convert.ChangeType(args["row"], typeof(int));
          int component = (int) Convert.ChangeType(args["component"], typeof(int));
          return _Serializer._Serialize(callback(picker, row, component));
        }

        /// <summary>
        /// Runs on the calling thread; the answer is returned serialized.
        /// </summary>
        private static object _set__pickerView_viewForRow_forComponent_reusingView__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args){
          var callback = _callbackGeneric as System.Func<UIPickerView, int, int, UIView, UIView>;
          UIPickerView picker = _ObjectCache._Create(typeof(UIPickerView), args["pickerView"] as string) as UIPickerView;
          int row = (int) Convert.ChangeType(args["row"], typeof(int));
          int component = (int) Convert.ChangeType(args["component"], typeof(int));
          // The reusable view arrives as its own string and gets a UIView wrapper like the picker;
          // the view the override returns is serialized back.
          UIView view = _ObjectCache._Create(typeof(UIView), args["view"] as string) as UIView;
          return _Serializer._Serialize(callback(picker, row, component, view));
        }
    }

}
