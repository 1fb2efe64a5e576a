/*
 * Wraps the native device: CurrentDevice turns the native call's string result into a UIDevice
 * through _ObjectCache, and both properties pass the instance's Uuid to native getters.
 */
using System.Runtime.InteropServices;

using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;


namespace TELREVIK.iOS.Native.UIKit{
    ///<summary>
    ///Managed wrapper for the native UIDevice.
    ///</summary>
    public class UIDevice : NSObject{
        [DllImport("__Internal")]
        protected static extern string UP_UIDevice_currentDevice();
        [DllImport("__Internal")]
        protected static extern int UP_UIDevice_get_userInterfaceIdiom(string objUuid);
        [DllImport("__Internal")]
        protected static extern string UP_UIDevice_get_model(string objUuid);

        public static UIDevice CurrentDevice(){
            // The as cast yields null rather than throwing if _ObjectCache._Create returns
            // something other than a UIDevice.
            return _ObjectCache._Create(typeof(UIDevice), UP_UIDevice_currentDevice()) as UIDevice;
        }

        public virtual UIUserInterfaceIdiom userInterfaceIdiom
        {
          get
          {
            // The int is cast straight to the enum with no range check, so 1 becomes Pad, but an
            // unlisted value such as 2 comes back as an unnamed UIUserInterfaceIdiom.
            return (UIUserInterfaceIdiom) UP_UIDevice_get_userInterfaceIdiom(Uuid);
          }
        }

        public virtual string model
        {
          get
          {
            return UP_UIDevice_get_model(Uuid);
          }
        }
    }

}
