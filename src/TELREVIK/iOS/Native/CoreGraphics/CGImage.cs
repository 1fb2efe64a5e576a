/*
 * Wraps a native CGImage, identified by its UUID string, and converts between it and Unity
 * textures. FromTexture2D and FromPixels32 pass Color32 pixels to native code and wrap the
 * returned ID. An empty or null ID becomes a null result. ToTexture2D sizes a new texture for the
 * requested scale and rotation, then hands it to CopyToTexture2D. CopyToTexture2D has native code
 * write pixels into a pinned array and uploads them. GetWidth and GetHeight query the native image
 * on each call.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.CoreFoundation;
using TELREVIK.iOS.Native.Internals;
using UnityEngine;

namespace TELREVIK.iOS.Native.CoreGraphics
{
    public class CGImage : CFType
    {
        #region DLLImports
        [DllImport ("__Internal")]
        protected static extern uint UP_CGImage_CGImageGetHeight(string image);
        [DllImport ("__Internal")]
        protected static extern uint UP_CGImage_CGImageGetWidth(string image);

        [DllImport ("__Internal")]
        protected static extern string UP_CGImage_fromTexture2D(Color32[] data, int width, int height, float scale);
        [DllImport ("__Internal")]
        protected static extern bool UP_CGImage_toTexture2D(string image, ref IntPtr data, int width, int height, float scale, float rotateAngle);
        #endregion

        /// <summary>
        /// Reading _CoreInit._initialized makes sure _CoreInit's static initialization has run
        /// before this class is used.
        /// </summary>
        static CGImage()
        {
            if (_CoreInit._initialized)
            {
            }
        }

        /// <summary>
        /// Wraps an existing native image by its ID. It is used by the factory methods with the ID
        /// native code returned.
        /// </summary>
        public CGImage(_IosBaseClass._NewHelper helper, string uuid) : base(helper)
        {
            this._Init("CGImage", uuid);
        }

        /// <summary>
        /// Creates a CGImage from a Texture2D
        /// </summary>
        /// <param name="texture">Texture to construct the CGImage from</param>
        /// <param name="scale">The scale param for the retina display</param> 
        /// <returns>The generated CGImage or null if one couldn't be created</returns>
        public static CGImage FromTexture2D(Texture2D texture, float scale = 1f)
        {
            if (texture == null)
            {
                return null;
            }

            // The pixels and the texture's own dimensions are sent to the same native entry point
            // that FromPixels32 uses.
            Color32[] pixels = texture.GetPixels32();

            string ret = UP_CGImage_fromTexture2D(pixels, texture.width, texture.height, scale);
            if (ret != null && ret.Length > 0)
            {
                return new CGImage(_newHelper, ret);
            }

            return null;
        }


        /// <summary>
        /// Creates a CGImage from an array of pixels
        /// </summary>
        /// <param name="data">Pixels to construct the CGImage from</param>
        /// <returns>The generated CGImage or null if one couldn't be created</returns>
        public static CGImage FromPixels32(UnityEngine.Color32[] data, int width, int height, float scale = 1f)
        {
            if (data == null)
            {
                return null;
            }

            string ret = UP_CGImage_fromTexture2D(data, width, height, scale);
            if (ret != null && ret.Length > 0)
            {
                return new CGImage(_newHelper, ret);
            }

            return null;
        }

        public Texture2D ToTexture2D(float scale = 1f, float rotateAngle = 0f)
        {
            // Only multiples of 90 degrees are accepted. For example, 45 gives null, and 90, 180
            // or -90 pass.
            if (rotateAngle % 90 != 0)
            {
                return null;
            }

            int w = 0;
            int h = 0;
            // At 0 or 180 degrees the dimensions stay the same; at 90 or 270 they swap. For
            // example, a 200x100 image at scale 2 and 90 degrees gives w=200 and h=400. Products
            // are truncated, so 101 at scale 0.5 gives 50.
            if (rotateAngle % 180 == 0)
            {
                w = (int)((float)this.GetWidth() * scale);
                h = (int)((float)this.GetHeight() * scale);
            }
            else
            {
                w = (int)((float)this.GetHeight() * scale);
                h = (int)((float)this.GetWidth() * scale);
            }

            
            Texture2D tex = new Texture2D(w, h);
            if (CopyToTexture2D(tex,scale,rotateAngle))
            {
                return tex;
            }
            
            // The texture created here is destroyed if the copy fails, so a failure returns null.
            GameObject.Destroy(tex);
            return null;
        }

        public bool CopyToTexture2D(Texture2D texture, float scale = 1f, float rotateAngle = 0f)
        {
            if(texture == null)
            {
                return false;
            }
            
            if (rotateAngle % 90 != 0)
            {
                return false;
            }

            int w = 0;
            int h = 0;
            if (rotateAngle % 180 == 0)
            {
                w = (int)((float)this.GetWidth() * scale);
                h = (int)((float)this.GetHeight() * scale);
            }
            else
            {
                w = (int)((float)this.GetHeight() * scale);
                h = (int)((float)this.GetWidth() * scale);
            }

            // The texture must already match the scaled, rotated size exactly. A mismatch returns
            // false without any native call.
            if (texture.width != w || texture.height != h)
            {
                return false;
            }

            Color32[] data = new Color32[w * h];
            // Pinning keeps the array at a fixed address while native code writes into it through
            // ptrToData.
            GCHandle pin = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                IntPtr ptrToData = pin.AddrOfPinnedObject();

                if (UP_CGImage_toTexture2D(Uuid, ref ptrToData, w, h, scale, rotateAngle))
                {
                    // Apply uploads the pixels. The pin is freed on every path, a throw included.
                    texture.SetPixels32(data);
                    texture.Apply();
                    return true;
                }

                return false;
            }
            finally
            {
                pin.Free();
            }
        }

        public uint GetHeight()
        {
            return UP_CGImage_CGImageGetHeight(Uuid);
        }

        public uint GetWidth()
        {
            return UP_CGImage_CGImageGetWidth(Uuid);
        }
    }
}
