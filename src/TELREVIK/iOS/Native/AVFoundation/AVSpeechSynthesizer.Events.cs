/*
 * Exposes the speech synthesizer's delegate callbacks as C# events. Each add goes through
 * _EventDelegate, which creates one shared _AVSpeechSynthesizerDelegate on first use, installs it
 * as Delegate, and appends the handler to that adapter's list for the event. Removing only changes
 * the adapter's list and never touches Delegate.
 */
using System;
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AVFoundation
{
    public partial class AVSpeechSynthesizer
    {
        /// <summary>
        /// Native getter for the synthesizer's delegate, returned as a string.
        /// </summary>
        [DllImport("__Internal")]
        protected extern static string UP_AVSpeechSynthesizer_get_delegate(string objUuid);

        /// <summary>
        /// Made on the first handler add and kept. If another delegate was assigned through
        /// Delegate, adding a handler puts this one back so the events can fire.
        /// </summary>
        private _AVSpeechSynthesizerDelegate _EventDelegate()
        {
            if (_Delegate == null) _Delegate = new _AVSpeechSynthesizerDelegate();
            // Delegate is compared on every add, not only when the adapter is created.
            if (Delegate != _Delegate) Delegate = _Delegate;
            return _Delegate;
        }

        public event EventHandler<DidCancelEventArgs> DidCancel
        {
            add { _EventDelegate()._DidCancelHandlers += value; }
            // With no adapter, no handler was ever added, so removing does nothing. Removing the
            // last handler still leaves the adapter installed as Delegate.
            remove { if (_Delegate != null) _Delegate._DidCancelHandlers -= value; }
        }
        public event EventHandler<DidContinueEventArgs> DidContinue
        {
            add { _EventDelegate()._DidContinueHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidContinueHandlers -= value; }
        }
        public event EventHandler<DidFinishEventArgs> DidFinish
        {
            add { _EventDelegate()._DidFinishHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidFinishHandlers -= value; }
        }
        public event EventHandler<DidPauseEventArgs> DidPause
        {
            add { _EventDelegate()._DidPauseHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidPauseHandlers -= value; }
        }
        public event EventHandler<DidStartEventArgs> DidStart
        {
            add { _EventDelegate()._DidStartHandlers += value; }
            remove { if (_Delegate != null) _Delegate._DidStartHandlers -= value; }
        }
        public event EventHandler<WillSpeakRangeOfSpeechStringEventArgs> WillSpeakRangeOfSpeechString
        {
            add { _EventDelegate()._WillSpeakRangeOfSpeechStringHandlers += value; }
            remove { if (_Delegate != null) _Delegate._WillSpeakRangeOfSpeechStringHandlers -= value; }
        }
    }
}
