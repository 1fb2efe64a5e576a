/*
 * Flags enum, so Inside|Outside gives 3 and prints both names.
 */
namespace TELREVIK.iOS.Native.CoreLocation {

    [System.Flags]
    public enum CLRegionState : int {
        Unknown = 0,
        Inside = 1,
        Outside = 2
    }

}
