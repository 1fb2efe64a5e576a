using System.Runtime.InteropServices;

using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UIView. Subclasses make the native view with
    ///UP_UIView_alloc_initWithFrame_.
    ///</summary>
    public class UIView : NSObject{
        static UIView(){
            if (_CoreInit._initialized){
            }
        }

        public UIView(_IosBaseClass._NewHelper helper) : base(helper){
        }

        [DllImport("__Internal")]
        protected static extern string UP_UIView_alloc_initWithFrame_(string className, string frame);
    }

}
