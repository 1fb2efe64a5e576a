/*
 * Lets C# code receive native speech-synthesizer delegate callbacks: a subclass overrides any of
 * six empty virtual methods, and _InitImplementedMethods detects which ones were overridden and
 * registers only those. Registering one stores the bound method in a _ref field and adds it to
 * _CallbackCache together with a static dispatcher and this object. The key string that comes back
 * goes to a native setter keyed by this object's uuid. The selector names of the registered
 * methods are then sent in one batch. When native code fires a callback, its dispatcher runs
 * through CoreXT.RunOnMainThread, rebuilds wrapper objects from the uuids in its argument
 * dictionary, and invokes the stored method.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AVFoundation
{
    public class AVSpeechSynthesizerDelegate : _IosBaseDelegate
    {
        /// <summary>
        /// Reading _SpeechInit._initialized forces _SpeechInit's static constructor to run before
        /// this type is first used.
        /// </summary>
        static AVSpeechSynthesizerDelegate()
        {
            if (!_SpeechInit._initialized) {}
        }
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_didCancelSpeechUtterance__handler(string objUuid, string value);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_didContinueSpeechUtterance__handler(string objUuid, string value);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_didFinishSpeechUtterance__handler(string objUuid, string value);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_didPauseSpeechUtterance__handler(string objUuid, string value);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_didStartSpeechUtterance__handler(string objUuid, string value);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_willSpeakRangeOfSpeechString_utterance__handler(string objUuid, string value);
        /// <summary>
        /// Passes the helper marker and a native class name string to the base constructor;
        /// callback registration happens in _InitImplementedMethods, not here.
        /// </summary>
        public AVSpeechSynthesizerDelegate() : base(_IosBaseClass._newHelper, "UP_AVSpeechSynthesizerDelegate") {}
        
        /// <summary>
        /// Holds the bound DidCancel delegate, so this object keeps a reference to the same
        /// instance it hands to _CallbackCache; the other five _ref fields do the same for their
        /// methods.
        /// </summary>
        private Action<AVSpeechSynthesizer, AVSpeechUtterance> _speechSynthesizer_didCancelSpeechUtterance__handler_ref; //storage
        /// <summary>
        /// Set-only. Assigning a delegate adds it to _CallbackCache with its static dispatcher and
        /// this object, then sends the returned key to native code. Assigning null adds nothing and
        /// sends an empty string. The five properties below work the same way.
        /// </summary>
        private Action<AVSpeechSynthesizer, AVSpeechUtterance> _speechSynthesizer_didCancelSpeechUtterance__handler {
            set {
                UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_didCancelSpeechUtterance__handler(Uuid, (value==null)?"":_CallbackCache._Add(_set__speechSynthesizer_didCancelSpeechUtterance__handler_value_callback, value, this));
            }
        }
        private Action<AVSpeechSynthesizer, AVSpeechUtterance> _speechSynthesizer_didContinueSpeechUtterance__handler_ref; //storage
        private Action<AVSpeechSynthesizer, AVSpeechUtterance> _speechSynthesizer_didContinueSpeechUtterance__handler {
            set {
                UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_didContinueSpeechUtterance__handler(Uuid, (value==null)?"":_CallbackCache._Add(_set__speechSynthesizer_didContinueSpeechUtterance__handler_value_callback, value, this));
            }
        }
        private Action<AVSpeechSynthesizer, AVSpeechUtterance> _speechSynthesizer_didFinishSpeechUtterance__handler_ref; //storage
        private Action<AVSpeechSynthesizer, AVSpeechUtterance> _speechSynthesizer_didFinishSpeechUtterance__handler {
            set {
                UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_didFinishSpeechUtterance__handler(Uuid, (value==null)?"":_CallbackCache._Add(_set__speechSynthesizer_didFinishSpeechUtterance__handler_value_callback, value, this));
            }
        }
        private Action<AVSpeechSynthesizer, AVSpeechUtterance> _speechSynthesizer_didPauseSpeechUtterance__handler_ref; //storage
        private Action<AVSpeechSynthesizer, AVSpeechUtterance> _speechSynthesizer_didPauseSpeechUtterance__handler {
            set {
                UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_didPauseSpeechUtterance__handler(Uuid, (value==null)?"":_CallbackCache._Add(_set__speechSynthesizer_didPauseSpeechUtterance__handler_value_callback, value, this));
            }
        }
        private Action<AVSpeechSynthesizer, AVSpeechUtterance> _speechSynthesizer_didStartSpeechUtterance__handler_ref; //storage
        private Action<AVSpeechSynthesizer, AVSpeechUtterance> _speechSynthesizer_didStartSpeechUtterance__handler {
            set {
                UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_didStartSpeechUtterance__handler(Uuid, (value==null)?"":_CallbackCache._Add(_set__speechSynthesizer_didStartSpeechUtterance__handler_value_callback, value, this));
            }
        }
        /// <summary>
        /// Takes a three-argument delegate because this callback also carries an NSRange, which its
        /// dispatcher deserializes.
        /// </summary>
        private Action<AVSpeechSynthesizer, NSRange, AVSpeechUtterance> _speechSynthesizer_willSpeakRangeOfSpeechString_utterance__handler_ref; //storage
        private Action<AVSpeechSynthesizer, NSRange, AVSpeechUtterance> _speechSynthesizer_willSpeakRangeOfSpeechString_utterance__handler {
            set {
                UP_AVSpeechSynthesizerDelegate_set__speechSynthesizer_willSpeakRangeOfSpeechString_utterance__handler(Uuid, (value==null)?"":_CallbackCache._Add(_set__speechSynthesizer_willSpeakRangeOfSpeechString_utterance__handler_value_callback, value, this));
            }
        }
        
        protected override void _InitImplementedMethods()
        {
            // The base registrations run first; this protocol's optional methods are added after
            // them.
            base._InitImplementedMethods();
            // Each bound method's declaring type is compared against this type. A delegate bound
            // to a virtual method resolves to the most-derived override, so a subclass that
            // overrides DidCancel reports itself as DeclaringType and passes the test. A subclass
            // that does not override it reports AVSpeechSynthesizerDelegate and is skipped.
            Type thisType = typeof(AVSpeechSynthesizerDelegate);
            // Collects the Objective-C selector names of overridden methods. For example, a
            // subclass overriding only DidFinish leaves one entry,
            // speechSynthesizer:didFinishSpeechUtterance:. The synthesizer's nested adapter
            // overrides all six and leaves six.
            List<string> implementedProtocolMethods = new List<string>();
            
            if ((new Action<AVSpeechSynthesizer, AVSpeechUtterance>(DidCancel)).Method.DeclaringType != thisType)
            {
                // The _ref field must be filled before the next line, because the property is
                // assigned from it; reversed, the setter would receive null and send an empty
                // string. Each of the six blocks follows this order.
                _speechSynthesizer_didCancelSpeechUtterance__handler_ref = DidCancel;
                _speechSynthesizer_didCancelSpeechUtterance__handler = _speechSynthesizer_didCancelSpeechUtterance__handler_ref;
                implementedProtocolMethods.Add("speechSynthesizer:didCancelSpeechUtterance:");
            }
            if ((new Action<AVSpeechSynthesizer, AVSpeechUtterance>(DidContinue)).Method.DeclaringType != thisType)
            {
                _speechSynthesizer_didContinueSpeechUtterance__handler_ref = DidContinue;
                _speechSynthesizer_didContinueSpeechUtterance__handler = _speechSynthesizer_didContinueSpeechUtterance__handler_ref;
                implementedProtocolMethods.Add("speechSynthesizer:didContinueSpeechUtterance:");
            }
            if ((new Action<AVSpeechSynthesizer, AVSpeechUtterance>(DidFinish)).Method.DeclaringType != thisType)
            {
                _speechSynthesizer_didFinishSpeechUtterance__handler_ref = DidFinish;
                _speechSynthesizer_didFinishSpeechUtterance__handler = _speechSynthesizer_didFinishSpeechUtterance__handler_ref;
                implementedProtocolMethods.Add("speechSynthesizer:didFinishSpeechUtterance:");
            }
            if ((new Action<AVSpeechSynthesizer, AVSpeechUtterance>(DidPause)).Method.DeclaringType != thisType)
            {
                _speechSynthesizer_didPauseSpeechUtterance__handler_ref = DidPause;
                _speechSynthesizer_didPauseSpeechUtterance__handler = _speechSynthesizer_didPauseSpeechUtterance__handler_ref;
                implementedProtocolMethods.Add("speechSynthesizer:didPauseSpeechUtterance:");
            }
            if ((new Action<AVSpeechSynthesizer, AVSpeechUtterance>(DidStart)).Method.DeclaringType != thisType)
            {
                _speechSynthesizer_didStartSpeechUtterance__handler_ref = DidStart;
                _speechSynthesizer_didStartSpeechUtterance__handler = _speechSynthesizer_didStartSpeechUtterance__handler_ref;
                implementedProtocolMethods.Add("speechSynthesizer:didStartSpeechUtterance:");
            }
            if ((new Action<AVSpeechSynthesizer, NSRange, AVSpeechUtterance>(WillSpeakRangeOfSpeechString)).Method.DeclaringType != thisType)
            {
                _speechSynthesizer_willSpeakRangeOfSpeechString_utterance__handler_ref = WillSpeakRangeOfSpeechString;
                _speechSynthesizer_willSpeakRangeOfSpeechString_utterance__handler = _speechSynthesizer_willSpeakRangeOfSpeechString_utterance__handler_ref;
                implementedProtocolMethods.Add("speechSynthesizer:willSpeakRangeOfSpeechString:utterance:");
            }
            // With no overridden method, the native call is skipped entirely; otherwise the whole
            // list is serialized and sent in a single call.
            if (implementedProtocolMethods.Count > 0) UP_ProtocolBase_add_optionals(Uuid, _Serializer._Serialize(implementedProtocolMethods));
        }
        
        /// <summary>
        /// These default bodies are empty and are declared here, so they never pass the
        /// DeclaringType test and are never registered; overriding one is what gets it called from
        /// native code.
        /// </summary>
        public virtual void DidCancel(AVSpeechSynthesizer synthesizer, AVSpeechUtterance utterance)
        {
        }
        public virtual void DidContinue(AVSpeechSynthesizer synthesizer, AVSpeechUtterance utterance)
        {
        }
        public virtual void DidFinish(AVSpeechSynthesizer synthesizer, AVSpeechUtterance utterance)
        {
        }
        public virtual void DidPause(AVSpeechSynthesizer synthesizer, AVSpeechUtterance utterance)
        {
        }
        public virtual void DidStart(AVSpeechSynthesizer synthesizer, AVSpeechUtterance utterance)
        {
        }
        public virtual void WillSpeakRangeOfSpeechString(AVSpeechSynthesizer synthesizer, NSRange characterRange, AVSpeechUtterance utterance)
        {
        }
        
        /// <summary>
        /// Static dispatcher called through _CallbackCache with the registered delegate and a
        /// dictionary of named arguments; the other five dispatchers differ only in the delegate
        /// type and arguments they unpack.
        /// </summary>
        private static object _set__speechSynthesizer_didCancelSpeechUtterance__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            // The unpacking and the call are wrapped in CoreXT.RunOnMainThread, so the handler
            // runs through CoreXT's main-thread dispatch and not directly inside this method.
            TELREVIK.Core.CoreXT.RunOnMainThread(()=>{
                Action<AVSpeechSynthesizer, AVSpeechUtterance> _callback = _callbackGeneric as Action<AVSpeechSynthesizer, AVSpeechUtterance>;
                // The synthesizer and utterance arrive as uuid strings under the keys synthesizer
                // and utterance, and _ObjectCache._Create maps each one to a wrapper; a missing
                // key makes the dictionary indexer throw KeyNotFoundException.
                AVSpeechSynthesizer synthesizer = _ObjectCache._Create(typeof(AVSpeechSynthesizer), args["synthesizer"] as string) as AVSpeechSynthesizer;
                AVSpeechUtterance utterance = _ObjectCache._Create(typeof(AVSpeechUtterance), args["utterance"] as string) as AVSpeechUtterance;
                _callback(synthesizer, utterance);
                return;
            });
            // Always returns null: every handler here returns void, so there is nothing to pass
            // back.
            return null;
        }
        private static object _set__speechSynthesizer_didContinueSpeechUtterance__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            TELREVIK.Core.CoreXT.RunOnMainThread(()=>{
                Action<AVSpeechSynthesizer, AVSpeechUtterance> _callback = _callbackGeneric as Action<AVSpeechSynthesizer, AVSpeechUtterance>;
                AVSpeechSynthesizer synthesizer = _ObjectCache._Create(typeof(AVSpeechSynthesizer), args["synthesizer"] as string) as AVSpeechSynthesizer;
                AVSpeechUtterance utterance = _ObjectCache._Create(typeof(AVSpeechUtterance), args["utterance"] as string) as AVSpeechUtterance;
                _callback(synthesizer, utterance);
                return;
            });
            return null;
        }
        private static object _set__speechSynthesizer_didFinishSpeechUtterance__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            TELREVIK.Core.CoreXT.RunOnMainThread(()=>{
                Action<AVSpeechSynthesizer, AVSpeechUtterance> _callback = _callbackGeneric as Action<AVSpeechSynthesizer, AVSpeechUtterance>;
                AVSpeechSynthesizer synthesizer = _ObjectCache._Create(typeof(AVSpeechSynthesizer), args["synthesizer"] as string) as AVSpeechSynthesizer;
                AVSpeechUtterance utterance = _ObjectCache._Create(typeof(AVSpeechUtterance), args["utterance"] as string) as AVSpeechUtterance;
                _callback(synthesizer, utterance);
                return;
            });
            return null;
        }
        private static object _set__speechSynthesizer_didPauseSpeechUtterance__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            TELREVIK.Core.CoreXT.RunOnMainThread(()=>{
                Action<AVSpeechSynthesizer, AVSpeechUtterance> _callback = _callbackGeneric as Action<AVSpeechSynthesizer, AVSpeechUtterance>;
                AVSpeechSynthesizer synthesizer = _ObjectCache._Create(typeof(AVSpeechSynthesizer), args["synthesizer"] as string) as AVSpeechSynthesizer;
                AVSpeechUtterance utterance = _ObjectCache._Create(typeof(AVSpeechUtterance), args["utterance"] as string) as AVSpeechUtterance;
                _callback(synthesizer, utterance);
                return;
            });
            return null;
        }
        private static object _set__speechSynthesizer_didStartSpeechUtterance__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            TELREVIK.Core.CoreXT.RunOnMainThread(()=>{
                Action<AVSpeechSynthesizer, AVSpeechUtterance> _callback = _callbackGeneric as Action<AVSpeechSynthesizer, AVSpeechUtterance>;
                AVSpeechSynthesizer synthesizer = _ObjectCache._Create(typeof(AVSpeechSynthesizer), args["synthesizer"] as string) as AVSpeechSynthesizer;
                AVSpeechUtterance utterance = _ObjectCache._Create(typeof(AVSpeechUtterance), args["utterance"] as string) as AVSpeechUtterance;
                _callback(synthesizer, utterance);
                return;
            });
            return null;
        }
        /// <summary>
        /// The only dispatcher with three arguments; it reads a third key, characterRange, besides
        /// synthesizer and utterance.
        /// </summary>
        private static object _set__speechSynthesizer_willSpeakRangeOfSpeechString_utterance__handler_value_callback(System.Delegate _callbackGeneric, Dictionary<string, object> args)
        {
            TELREVIK.Core.CoreXT.RunOnMainThread(()=>{
                Action<AVSpeechSynthesizer, NSRange, AVSpeechUtterance> _callback = _callbackGeneric as Action<AVSpeechSynthesizer, NSRange, AVSpeechUtterance>;
                AVSpeechSynthesizer synthesizer = _ObjectCache._Create(typeof(AVSpeechSynthesizer), args["synthesizer"] as string) as AVSpeechSynthesizer;
                // The range arrives as a serialized value, not a uuid, so it goes through
                // _Serializer._Deserialize and is then unboxed; the cast throws
                // InvalidCastException if the result is not an NSRange.
                NSRange characterRange = (NSRange)_Serializer._Deserialize(args["characterRange"]);
                AVSpeechUtterance utterance = _ObjectCache._Create(typeof(AVSpeechUtterance), args["utterance"] as string) as AVSpeechUtterance;
                _callback(synthesizer, characterRange, utterance);
                return;
            });
            return null;
        }
    }
}
