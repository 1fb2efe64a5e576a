/*
 * Wraps a native number formatter that turns doubles into strings using a chosen locale and style.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.Foundation
{
    /// <summary>
    /// Number styles for NSNumberFormatter.
    /// </summary>
    public enum NSNumberFormatterStyle
    {
        /// <summary>
        /// Each value is cast to uint and passed unchanged to native code, so the numbers must stay
        /// as they are.
        /// </summary>
        None = 0,
        Decimal = 1,
        Currency = 2,
        Percent = 3,
        Scientific = 4,
        SpellOut = 5
    }

    public class NSNumberFormatter : NSFormatter
    {
        #region DLLImports
        [DllImport ("__Internal")]
        protected static extern void UP_NSNumberFormatter_setLocale_(string objUuid, string locale);
        [DllImport ("__Internal")]
        protected static extern void UP_NSNumberFormatter_setNumberStyle_(string objUuid, uint style);
        [DllImport ("__Internal")]
        protected static extern string UP_NSNumberFormatter_stringFromNumber_(string objUuid, double number);
        #endregion

        static NSNumberFormatter()
        {
            if (_CoreInit._initialized)
            {
            }
        }

        /// <summary>
        /// Allocates a native NSNumberFormatter. If native code returns no ID, _uuid stays null and
        /// IsNil reports true.
        /// </summary>
        public NSNumberFormatter() : base(_newHelper)
        {
            string uuid = UP_NSObject_alloc_init("NSNumberFormatter");
            if(uuid != null && uuid.Length > 0)
            {
                this._Init("NSNumberFormatter", uuid);
            } 
            else 
            {
                // Invalid native reference
                // Clean up all references
                _uuid = null;
            }
        }

        /// <summary>
        /// Set the locale for formatted number strings.
        /// </summary>
        public virtual void SetLocale(NSLocale locale)
        {
            // A null locale is sent as an empty ID string.
            UP_NSNumberFormatter_setLocale_(this.Uuid, locale != null ? locale.Uuid : "");
        }

        /// <summary>
        /// Set number style.
        /// </summary>
        public virtual void SetNumberStyle(NSNumberFormatterStyle style)
        {
            UP_NSNumberFormatter_setNumberStyle_(this.Uuid, (uint)style);
        }

        /// <summary>
        /// Return string formatted for the receiver's current locale, number style, etc.
        /// </summary>
        public virtual string String(double number)
        {
            // The result follows whatever locale and style were last set on this formatter.
            return UP_NSNumberFormatter_stringFromNumber_(this.Uuid, number);
        }
    }
}
