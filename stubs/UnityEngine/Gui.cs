// Part of the stand-in for the Unity engine: the legacy GUI elements (GUITexture, GUIText).
namespace UnityEngine
{
    /// <summary>
    /// An image on the screen. Its screen rect is the object's position as a share of the screen
    /// (x * Screen.width, y * Screen.height) moved by pixelInset, in pixels, y up from the bottom.
    /// </summary>
    public sealed class GUITexture : Behaviour
    {
        public Rect pixelInset { get; set; }

        public Texture texture { get; set; }

        /// <summary>
        /// Whether the screen point (as Input.mousePosition gives it) lies in the screen rect.
        /// The test does not look at enabled: a hidden texture can be hit too.
        /// </summary>
        public bool HitTest(Vector3 screenPosition)
        {
            Rect inset = pixelInset;
            Vector3 at = transform.position;
            float left = at.x * Screen.width + inset.x;
            float bottom = at.y * Screen.height + inset.y;
            return screenPosition.x >= left && screenPosition.x < left + inset.width
                && screenPosition.y >= bottom && screenPosition.y < bottom + inset.height;
        }
    }

    /// <summary>
    /// A line of text on the screen.
    /// </summary>
    public sealed class GUIText : Behaviour
    {
        public string text { get; set; }

        public int fontSize { get; set; }

        public FontStyle fontStyle { get; set; }

        public Vector2 pixelOffset { get; set; }
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1
    }
}
