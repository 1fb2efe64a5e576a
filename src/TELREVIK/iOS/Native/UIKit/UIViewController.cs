using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UIViewController.
    ///</summary>
    public class UIViewController : NSObject{
        static UIViewController(){
            if (_CoreInit._initialized){
            }
        }

        public UIViewController(_IosBaseClass._NewHelper helper) : base(helper){
        }

        /// <summary>
        /// Allocates nothing: such controllers are handed their object by _ObjectCache.
        /// </summary>
        protected UIViewController(){
        }
    }

}
