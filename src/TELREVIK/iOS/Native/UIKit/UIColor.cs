using TELREVIK.iOS.Native.Foundation;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UIColor; wrappers come from the native side.
    ///</summary>
    public class UIColor : NSObject{
    }

}
