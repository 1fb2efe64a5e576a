/*
 * Exposes Uniform Type Identifier key and tag-class string constants, plus one native lookup that
 * returns the preferred tag of a given class for a type identifier, such as its filename extension
 * or MIME type.
 */
using System.Runtime.InteropServices;


namespace TELREVIK.iOS.Native.MobileCoreServices
{
	public static class UTType
	{
		public const string kUTTypeTagSpecificationKey = "UTTypeTagSpecification";
		public const string kUTTypeIdentifierKey = "UTTypeIdentifier";
		public const string kUTTypeConformsToKey = "UTTypeConformsTo";
		public const string kUTImportedTypeDeclarationsKey = "UTImportedTypeDeclarations";
		public const string kUTTypeVersionKey = "UTTypeVersion";
		public const string kUTTypeDescriptionKey = "UTTypeDescription";
		public const string kUTExportedTypeDeclarationsKey = "UTExportedTypeDeclarations";
		public const string kUTTypeIconFileKey = "UTTypeIconFile";
		public const string kUTTypeReferenceURLKey = "UTTypeReferenceURL";
		public const string kUTTagClassFilenameExtension = "public.filename-extension";
		public const string kUTTagClassMIMEType = "public.mime-type";
		
		[DllImport ("__Internal")]
		private static extern string UP_UTType_UTTypeCopyPreferredTagWithClass(string inUTI, string inTagClass);
		
		#region Constructor
		static UTType()
		{
			// Reading the flag runs _CoreExtrasInit's static constructor before the native lookup
			// can be called; nothing else happens here.
			if (!TELREVIK.iOS.Native.Internals._CoreExtrasInit._initialized) {
			}
		}
		#endregion
		

		#region Static Methods
		/// <summary>
		/// Both strings go to the native function unchanged, and its string result is returned as
		/// is.
		/// </summary>
		public static string CopyPreferredTag(string inUTI, string inTagClass)
		{
			return UP_UTType_UTTypeCopyPreferredTagWithClass(inUTI, inTagClass);
		}
		#endregion

	}
}
