using TELREVIK.iOS.Native.Foundation;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UIImage; wrappers come from the native side.
    ///</summary>
    public class UIImage : NSObject{
    }

}
