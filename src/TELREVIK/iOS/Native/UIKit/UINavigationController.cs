using UnityEngine;

using TELREVIK.Core;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UINavigationController.
    ///</summary>
    public class UINavigationController : UIViewController{
        /// <summary>
        /// Reading _CoreInit._initialized touches _CoreInit before this type is used. The branch is
        /// empty.
        /// </summary>
        static UINavigationController(){
            if (_CoreInit._initialized){
            }
        }

        ///<summary>
        ///Constructor for internal use. Use the default UINavigationController constructor.
        ///</summary>
        /// <param name="helper">Helper object to prevent constructor conflicts. Not used in the implementation.</param>
        /// <returns>The new UINavigationController instance.</returns>
        public UINavigationController(_IosBaseClass._NewHelper helper) : base(helper){}
    }

}
