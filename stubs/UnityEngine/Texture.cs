// Part of the stand-in for the Unity engine: textures, holding real pixels.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    /// <summary>
    /// A width x height image of Color32 pixels, row by row from the bottom left.
    /// </summary>
    public class Texture2D : Texture
    {
        private Color32[] _pixels;

        public Texture2D(int width, int height)
        {
            if (width < 0 || height < 0)
            {
                throw new ArgumentException("Texture size must not be negative.");
            }
            this.width = width;
            this.height = height;
            _pixels = new Color32[width * height];
        }

        public int width { get; private set; }

        public int height { get; private set; }

        /// <summary>
        /// A copy of the pixels.
        /// </summary>
        public Color32[] GetPixels32()
        {
            return (Color32[])_pixels.Clone();
        }

        /// <summary>
        /// Replaces every pixel; the array must hold exactly width * height of them.
        /// </summary>
        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length != _pixels.Length)
            {
                throw new ArgumentException("SetPixels32 needs exactly " + _pixels.Length + " pixels.");
            }
            _pixels = (Color32[])colors.Clone();
        }

        /// <summary>
        /// Unity uploads the pixels to the graphics card here. The stand-in has no card: the
        /// pixels set are already the texture's pixels.
        /// </summary>
        public void Apply()
        {
        }
    }
}
