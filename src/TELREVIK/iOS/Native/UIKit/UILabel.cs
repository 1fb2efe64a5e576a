/*
 * Wraps a native text label created from a serialized frame rectangle. Its text, line count,
 * alignment and color are write-only properties, each forwarded straight to a native setter by the
 * label's id.
 */
using System.Runtime.InteropServices;

using UnityEngine;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UILabel.
    ///</summary>
    public class UILabel : UIView{
        /// <summary>
        /// Reading _CoreInit._initialized makes the runtime initialize _CoreInit before this type
        /// is used.
        /// </summary>
        static UILabel(){
            if (_CoreInit._initialized){
            }
        }

        ///<summary>
        ///Creates a UILabel instance.
        ///</summary>
        /// <param name="frame">A rectangle specifying the initial location and size of the view.</param>
        /// <returns>The new UILabel instance.</returns>
        public UILabel(Rect frame) : base(_IosBaseClass._newHelper){
            // The frame is serialized to a string for the native initializer, and a null or empty
            // returned id leaves the wrapper with a null _uuid.
            string newObj = UP_UIView_alloc_initWithFrame_("UILabel", _Serializer._Serialize(frame));
            if (newObj != null && newObj.Length > 0){
              _Init("UILabel", newObj);
            } else {
              _uuid = null;
            }
        }


        [DllImport("__Internal")]
        protected static extern void UP_UILabel_set_numberOfLines(string objUuid, int value);
        public virtual int numberOfLines
        {
          set
          {
            UP_UILabel_set_numberOfLines(Uuid, value);
          }
        }


        [DllImport("__Internal")]
        protected static extern void UP_UILabel_set_text(string objUuid, string value);
        public virtual string text
        {
          set
          {
            UP_UILabel_set_text(Uuid, value);
          }
        }


        [DllImport("__Internal")]
        protected static extern void UP_UILabel_set_textAlignment(string objUuid, int value);
        public virtual NSTextAlignment textAlignment
        {
          set
          {
            // The enum is passed as its underlying integer value.
            UP_UILabel_set_textAlignment(Uuid, (int)value);
          }
        }


        [DllImport("__Internal")]
        protected static extern void UP_UILabel_set_textColor(string objUuid, string value);
        public virtual UIColor textColor
        {
          set
          {
            // The color is sent as its native id; null becomes an empty string.
            UP_UILabel_set_textColor(Uuid, (value == null) ? "" : value.Uuid);
          }
        }
    }

}
