using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.Internals
{
	/// <summary>
	/// Base of every wrapper: holds the native object's id and registers the wrapper in
	/// _ObjectCache, so the same id always gives back the same wrapper.
	/// </summary>
	public class _IosBaseClass
	{
		/// <summary>
		/// Marks the constructors that wrap an object instead of making a new native one.
		/// </summary>
		public sealed class _NewHelper
		{
			internal _NewHelper ()
			{
			}
		}

		protected static readonly _NewHelper _newHelper = new _NewHelper ();

		/// <summary>
		/// Null when there is no native object (nil).
		/// </summary>
		protected string _uuid;
		protected string _className;

		[DllImport ("__Internal")]
		protected static extern string UP_NSObject_alloc_init (string className);

		/// <summary>
		/// Allocates nothing: the subclass makes or is handed the native object and calls _Init.
		/// </summary>
		protected _IosBaseClass (_NewHelper helper)
		{
		}

		public string Uuid {
			get { return _uuid; }
		}

		protected internal void _Init (string className, string uuid)
		{
			_className = className;
			_uuid = uuid;
			_ObjectCache._Register (uuid, this);
		}
	}
}
