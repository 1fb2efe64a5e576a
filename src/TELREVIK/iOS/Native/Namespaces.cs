// Namespaces that files import and that hold no type of their own.
namespace TELREVIK.iOS.Native.ObjC
{
}

namespace TELREVIK.iOS.Native.AudioToolbox
{
}
