/*
 * Event data carrying an error's code, domain and localized description as plain fields.
 */
using System;
using TELREVIK.iOS.Native.Foundation;

namespace TELREVIK.Core
{
    public class TELREVIKErrorEventArgs : EventArgs
    {
        public readonly int code;
        public readonly string domain;
        public readonly string description;
	
        /// <summary>
        /// Copies all three values from the NSError when constructed, so later reads make no native
        /// calls.
        /// </summary>
        public TELREVIKErrorEventArgs(NSError error)
        {
            this.code = error.Code();
            this.domain = error.Domain();
            this.description = error.LocalizedDescription();
        }
        public TELREVIKErrorEventArgs(int code, string domain, string description)
        {
            this.code = code;
            this.domain = domain;
            this.description = description;
        }
    }
}
