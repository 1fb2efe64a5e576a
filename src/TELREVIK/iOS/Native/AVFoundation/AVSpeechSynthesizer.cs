/*
 * Wraps a native speech synthesizer that is reached through P/Invoke and addressed only by a uuid
 * string, which every native call takes as its first argument. The constructor asks the native
 * side to allocate the object. SpeakUtterance and the Delegate setter then forward the uuids of
 * other wrappers, sending an empty string for null. The nested delegate subclass turns each native
 * delegate callback into a C# handler call whose sender is the synthesizer and whose EventArgs
 * carries the utterance, plus the NSRange for the range callback.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AVFoundation
{
    public partial class AVSpeechSynthesizer : NSObject
    {
        private _AVSpeechSynthesizerDelegate _Delegate;

        /// <summary>
        /// Reading _SpeechInit._initialized forces _SpeechInit's static constructor to run before
        /// this type is first used, so the speech layer is set up first; the empty block does
        /// nothing, and only the read matters.
        /// </summary>
        static AVSpeechSynthesizer()
        {
            if (!_SpeechInit._initialized) {}
        }
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechSynthesizer_set_delegate(string objUuid, string value);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechSynthesizer_speakUtterance_(string objUuid, string utterance);
        public AVSpeechSynthesizer () : base(_IosBaseClass._newHelper)
        {
            // The native side returns the new object's uuid; a null or empty result is treated as
            // no object, so _Init is skipped and _uuid stays null.
            string uuid = _IosBaseClass.UP_NSObject_alloc_init("AVSpeechSynthesizer");
            if (uuid != null && uuid.Length > 0)
            {
                _Init("AVSpeechSynthesizer", uuid);
            }
            else
            {
                _uuid = null;
            }
        }

        public virtual AVSpeechSynthesizerDelegate Delegate
        {
            get
            {
                // The native getter yields the delegate's uuid, which _ObjectCache._Create turns
                // into a wrapper; the as cast gives null if that wrapper is not an
                // AVSpeechSynthesizerDelegate.
                return _ObjectCache._Create(typeof(AVSpeechSynthesizerDelegate), UP_AVSpeechSynthesizer_get_delegate(Uuid)) as AVSpeechSynthesizerDelegate;
            }
            set
            {
                // Only the uuid crosses to native code, and this setter keeps no C# reference to
                // the delegate; null is sent as an empty string.
                UP_AVSpeechSynthesizer_set_delegate(Uuid, (value!=null)?value.Uuid:"");
            }
        }

    	/// <summary>
    	/// Overrides all six delegate methods, so
    	/// AVSpeechSynthesizerDelegate._InitImplementedMethods registers every callback for an
    	/// instance of this class and each one is relayed to its handler field.
    	/// </summary>
    	internal class _AVSpeechSynthesizerDelegate : AVSpeechSynthesizerDelegate
    	{
            /// <summary>
            /// One multicast handler field per callback; null means no subscribers, and each
            /// override checks for null first, so a callback with no subscribers does nothing.
            /// </summary>
            internal EventHandler<DidCancelEventArgs> _DidCancelHandlers;
            internal EventHandler<DidContinueEventArgs> _DidContinueHandlers;
            internal EventHandler<DidFinishEventArgs> _DidFinishHandlers;
            internal EventHandler<DidPauseEventArgs> _DidPauseHandlers;
            internal EventHandler<DidStartEventArgs> _DidStartHandlers;
            internal EventHandler<WillSpeakRangeOfSpeechStringEventArgs> _WillSpeakRangeOfSpeechStringHandlers;
            
            public override void DidCancel(AVSpeechSynthesizer synthesizer, AVSpeechUtterance utterance)
            {
                if (_DidCancelHandlers != null) _DidCancelHandlers(synthesizer, new DidCancelEventArgs(utterance));
            }
            public override void DidContinue(AVSpeechSynthesizer synthesizer, AVSpeechUtterance utterance)
            {
                if (_DidContinueHandlers != null) _DidContinueHandlers(synthesizer, new DidContinueEventArgs(utterance));
            }
            public override void DidFinish(AVSpeechSynthesizer synthesizer, AVSpeechUtterance utterance)
            {
                if (_DidFinishHandlers != null) _DidFinishHandlers(synthesizer, new DidFinishEventArgs(utterance));
            }
            public override void DidPause(AVSpeechSynthesizer synthesizer, AVSpeechUtterance utterance)
            {
                if (_DidPauseHandlers != null) _DidPauseHandlers(synthesizer, new DidPauseEventArgs(utterance));
            }
            public override void DidStart(AVSpeechSynthesizer synthesizer, AVSpeechUtterance utterance)
            {
                if (_DidStartHandlers != null) _DidStartHandlers(synthesizer, new DidStartEventArgs(utterance));
            }
            public override void WillSpeakRangeOfSpeechString(AVSpeechSynthesizer synthesizer, NSRange characterRange, AVSpeechUtterance utterance)
            {
                // Same pattern as the other five overrides, but the args also carry the character
                // range passed by the callback.
                if (_WillSpeakRangeOfSpeechStringHandlers != null) _WillSpeakRangeOfSpeechStringHandlers(synthesizer, new WillSpeakRangeOfSpeechStringEventArgs(characterRange, utterance));
            }
    	}
        
        
        public virtual void SpeakUtterance(AVSpeechUtterance utterance)
        {
            // Passes the utterance's uuid, or an empty string when utterance is null.
            UP_AVSpeechSynthesizer_speakUtterance_(Uuid, (utterance!=null)?utterance.Uuid:"");
        }
        
        
        /// <summary>
        /// Each EventArgs class stores its constructor arguments in readonly fields, so handlers
        /// see exactly the values the delegate callback received.
        /// </summary>
        public class DidCancelEventArgs : EventArgs
        {
            public readonly AVSpeechUtterance utterance;
            public DidCancelEventArgs(AVSpeechUtterance utterance)
            {
                this.utterance = utterance;
            }
        }
        public class DidContinueEventArgs : EventArgs
        {
            public readonly AVSpeechUtterance utterance;
            public DidContinueEventArgs(AVSpeechUtterance utterance)
            {
                this.utterance = utterance;
            }
        }
        public class DidFinishEventArgs : EventArgs
        {
            public readonly AVSpeechUtterance utterance;
            public DidFinishEventArgs(AVSpeechUtterance utterance)
            {
                this.utterance = utterance;
            }
        }
        public class DidPauseEventArgs : EventArgs
        {
            public readonly AVSpeechUtterance utterance;
            public DidPauseEventArgs(AVSpeechUtterance utterance)
            {
                this.utterance = utterance;
            }
        }
        public class DidStartEventArgs : EventArgs
        {
            public readonly AVSpeechUtterance utterance;
            public DidStartEventArgs(AVSpeechUtterance utterance)
            {
                this.utterance = utterance;
            }
        }
        /// <summary>
        /// The only args type with a second field: characterRange holds the NSRange passed to
        /// WillSpeakRangeOfSpeechString.
        /// </summary>
        public class WillSpeakRangeOfSpeechStringEventArgs : EventArgs
        {
            public readonly NSRange characterRange;
            public readonly AVSpeechUtterance utterance;
            public WillSpeakRangeOfSpeechStringEventArgs(NSRange characterRange, AVSpeechUtterance utterance)
            {
                this.characterRange = characterRange;
                this.utterance = utterance;
            }
        }
    }
}
