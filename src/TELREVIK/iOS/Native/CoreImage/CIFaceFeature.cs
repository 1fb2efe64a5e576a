/*
 * Exposes the properties of a detected face as read-only getters. Each getter makes its own native
 * call with this object's Uuid, so nothing is cached and every read queries native state again.
 * Rects and vectors come back as serialized strings, while flags, angles and counts come back
 * directly as primitive values.
 */
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.Foundation;
using UnityEngine;

namespace TELREVIK.iOS.Native.CoreImage
{
	public partial class CIFaceFeature : CIFeature
	{
        static CIFaceFeature()
        {
            if (_CoreImageInit._initialized) {}
        }

		public virtual Rect bounds
        {
            // Casting the deserialized object to Rect unboxes it, which throws if the reply is
            // null or of another type.
            get {return ((Rect)_Serializer._Deserialize(UP_CIFaceFeature_get_bounds(Uuid)));}
        }

		public virtual float faceAngle
        {
            // The angle is returned even when hasFaceAngle is false, because no getter here checks
            // its matching has-flag.
            get {return UP_CIFaceFeature_get_faceAngle(Uuid);}
        }

		public virtual bool hasFaceAngle
        {
            get {return UP_CIFaceFeature_get_hasFaceAngle(Uuid);}
        }

		/// <summary>
		/// The has-flags are separate native queries. Callers should check a flag before reading
		/// the value it pairs with, since the value getters do no such check.
		/// </summary>
		public virtual bool hasLeftEyePosition
        {
            get {return UP_CIFaceFeature_get_hasLeftEyePosition(Uuid);}
        }

		public virtual bool hasMouthPosition
        {
            get {return UP_CIFaceFeature_get_hasMouthPosition(Uuid);}
        }

		public virtual bool hasRightEyePosition
        {
            get {return UP_CIFaceFeature_get_hasRightEyePosition(Uuid);}
        }

		public virtual bool hasSmile
        {
            get {return UP_CIFaceFeature_get_hasSmile(Uuid);}
        }

		public virtual bool hasTrackingFrameCount
        {
            get {return UP_CIFaceFeature_get_hasTrackingFrameCount(Uuid);}
        }

		public virtual bool hasTrackingID
        {
            get {return UP_CIFaceFeature_get_hasTrackingID(Uuid);}
        }

		public virtual bool leftEyeClosed
        {
            get {return UP_CIFaceFeature_get_leftEyeClosed(Uuid);}
        }

		public virtual Vector2 leftEyePosition
        {
            // The position getters unbox a deserialized Vector2, so a reply that is null or of
            // another type throws.
            get {return ((Vector2)_Serializer._Deserialize(UP_CIFaceFeature_get_leftEyePosition(Uuid)));}
        }

		public virtual Vector2 mouthPosition
        {
            get {return ((Vector2)_Serializer._Deserialize(UP_CIFaceFeature_get_mouthPosition(Uuid)));}
        }

		public virtual bool rightEyeClosed
        {
            get {return UP_CIFaceFeature_get_rightEyeClosed(Uuid);}
        }

		public virtual Vector2 rightEyePosition
        {
            get {return ((Vector2)_Serializer._Deserialize(UP_CIFaceFeature_get_rightEyePosition(Uuid)));}
        }

		public virtual int trackingFrameCount
        {
            // The tracking values come straight from native code. Pair them with
            // hasTrackingFrameCount and hasTrackingID before use.
            get {return UP_CIFaceFeature_get_trackingFrameCount(Uuid);}
        }

		public virtual int trackingID
        {
            get {return UP_CIFaceFeature_get_trackingID(Uuid);}
        }
    }
}
