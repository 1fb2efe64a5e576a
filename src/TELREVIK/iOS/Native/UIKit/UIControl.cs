using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UIControl.
    ///</summary>
    public class UIControl : UIView{
        public UIControl(_IosBaseClass._NewHelper helper) : base(helper){
        }
    }

}
