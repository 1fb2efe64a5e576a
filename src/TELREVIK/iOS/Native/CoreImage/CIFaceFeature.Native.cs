/*
 * Declares native getters for a detected face, each taking the feature's uuid string. Bounds and
 * positions come back as strings, the angle as a float, and the tracking ID and frame count as
 * ints.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.CoreImage
{
	public partial class CIFaceFeature
	{
		[DllImport ("__Internal")]
		protected static extern string UP_CIFaceFeature_get_bounds(string objUuid);
		/// <summary>
		/// faceAngle, the eye and mouth positions, trackingID and trackingFrameCount have meaning
		/// only when the matching has getter returns true.
		/// </summary>
		[DllImport ("__Internal")]
		protected static extern float UP_CIFaceFeature_get_faceAngle(string objUuid);
		[DllImport ("__Internal")]
		protected static extern bool UP_CIFaceFeature_get_hasFaceAngle(string objUuid);
		[DllImport ("__Internal")]
		protected static extern bool UP_CIFaceFeature_get_hasLeftEyePosition(string objUuid);
		[DllImport ("__Internal")]
		protected static extern bool UP_CIFaceFeature_get_hasMouthPosition(string objUuid);
		[DllImport ("__Internal")]
		protected static extern bool UP_CIFaceFeature_get_hasRightEyePosition(string objUuid);
		/// <summary>
		/// hasSmile is the smile result itself, like leftEyeClosed and rightEyeClosed. It does not
		/// guard another value.
		/// </summary>
		[DllImport ("__Internal")]
		protected static extern bool UP_CIFaceFeature_get_hasSmile(string objUuid);
		[DllImport ("__Internal")]
		protected static extern bool UP_CIFaceFeature_get_hasTrackingFrameCount(string objUuid);
		[DllImport ("__Internal")]
		protected static extern bool UP_CIFaceFeature_get_hasTrackingID(string objUuid);
		[DllImport ("__Internal")]
		protected static extern bool UP_CIFaceFeature_get_leftEyeClosed(string objUuid);
		[DllImport ("__Internal")]
		protected static extern bool UP_CIFaceFeature_get_rightEyeClosed(string objUuid);
		[DllImport ("__Internal")]
		protected static extern string UP_CIFaceFeature_get_leftEyePosition(string objUuid);
		[DllImport ("__Internal")]
		protected static extern string UP_CIFaceFeature_get_mouthPosition(string objUuid);
		[DllImport ("__Internal")]
		protected static extern string UP_CIFaceFeature_get_rightEyePosition(string objUuid);
		/// <summary>
		/// These two ints mean something only when hasTrackingFrameCount and hasTrackingID are
		/// true.
		/// </summary>
		[DllImport ("__Internal")]
		protected static extern int UP_CIFaceFeature_get_trackingFrameCount(string objUuid);
		[DllImport ("__Internal")]
		protected static extern int UP_CIFaceFeature_get_trackingID(string objUuid);
	}
}
