/*
 * Wraps a native speech utterance created from a string and addressed by uuid. Every property
 * getter and setter calls straight into native code with that uuid, so no value is cached on the
 * C# side. The voice property converts between a uuid and an AVSpeechSynthesisVoice wrapper
 * through _ObjectCache. Instances are passed to AVSpeechSynthesizer.SpeakUtterance and are rebuilt
 * from uuids in the delegate callbacks.
 */
using System.Runtime.InteropServices;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AVFoundation
{
    public class AVSpeechUtterance : NSObject
    {
        /// <summary>
        /// Reading _SpeechInit._initialized forces the speech layer's one-time setup before this
        /// type is first used.
        /// </summary>
        static AVSpeechUtterance()
        {
            if (!_SpeechInit._initialized) {}
        }
        /// <summary>
        /// The rate bounds and default are C# constants: 0 to 1, with 0.5 as the default. The rate
        /// setter passes its value through without comparing it to them.
        /// </summary>
        public const float MinimumSpeechRate = 0f;
        public const float MaximumSpeechRate = 1f;
        public const float DefaultSpeechRate = 0.5f;
        
        [DllImport("__Internal")]
        protected extern static float UP_AVSpeechUtterance_get_pitchMultiplier(string objUuid);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechUtterance_set_pitchMultiplier(string objUuid, float value);
        [DllImport("__Internal")]
        protected extern static double UP_AVSpeechUtterance_get_postUtteranceDelay(string objUuid);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechUtterance_set_postUtteranceDelay(string objUuid, double value);
        [DllImport("__Internal")]
        protected extern static double UP_AVSpeechUtterance_get_preUtteranceDelay(string objUuid);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechUtterance_set_preUtteranceDelay(string objUuid, double value);
        [DllImport("__Internal")]
        protected extern static float UP_AVSpeechUtterance_get_rate(string objUuid);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechUtterance_set_rate(string objUuid, float value);
        [DllImport("__Internal")]
        protected extern static string UP_AVSpeechUtterance_get_speechString(string objUuid);
        [DllImport("__Internal")]
        protected extern static string UP_AVSpeechUtterance_get_voice(string objUuid);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechUtterance_set_voice(string objUuid, string value);
        [DllImport("__Internal")]
        protected extern static float UP_AVSpeechUtterance_get_volume(string objUuid);
        [DllImport("__Internal")]
        protected extern static void UP_AVSpeechUtterance_set_volume(string objUuid, float value);
        [DllImport("__Internal")]
        protected extern static string UP_AVSpeechUtterance_alloc_initWithString_(string className, string aString);
        /// <summary>
        /// aString is passed to native initWithString. A null or empty uuid coming back is treated
        /// as no object, so _uuid is left null.
        /// </summary>
        public AVSpeechUtterance (string aString) : base(_IosBaseClass._newHelper)
        {
            string uuid = UP_AVSpeechUtterance_alloc_initWithString_("AVSpeechUtterance", aString);
            if (uuid != null && uuid.Length > 0)
            {
                _Init("AVSpeechUtterance", uuid);
            }
            else
            {
                _uuid = null;
            }
        }

        /// <summary>
        /// Like the other value properties, each get and set is one native call; for example,
        /// reading pitchMultiplier twice makes two calls.
        /// </summary>
        public virtual float pitchMultiplier
        {
            get
            {
                return UP_AVSpeechUtterance_get_pitchMultiplier(Uuid);
            }
            set
            {
                UP_AVSpeechUtterance_set_pitchMultiplier(Uuid, value);
            }
        }
        public virtual double postUtteranceDelay
        {
            get
            {
                return UP_AVSpeechUtterance_get_postUtteranceDelay(Uuid);
            }
            set
            {
                UP_AVSpeechUtterance_set_postUtteranceDelay(Uuid, value);
            }
        }
        public virtual double preUtteranceDelay
        {
            get
            {
                return UP_AVSpeechUtterance_get_preUtteranceDelay(Uuid);
            }
            set
            {
                UP_AVSpeechUtterance_set_preUtteranceDelay(Uuid, value);
            }
        }
        /// <summary>
        /// A float, like the constants above; for example, rate = DefaultSpeechRate sends 0.5
        /// unchanged to the native setter.
        /// </summary>
        public virtual float rate
        {
            get
            {
                return UP_AVSpeechUtterance_get_rate(Uuid);
            }
            set
            {
                UP_AVSpeechUtterance_set_rate(Uuid, value);
            }
        }
        /// <summary>
        /// No setter is exposed; the text is read back from native code on each access.
        /// </summary>
        public virtual string speechString
        {
            get
            {
                return UP_AVSpeechUtterance_get_speechString(Uuid);
            }
        }
        /// <summary>
        /// The getter receives the voice's uuid and resolves it through _ObjectCache, so the as
        /// cast can yield null. The setter sends an empty string for null.
        /// </summary>
        public virtual AVSpeechSynthesisVoice voice
        {
            get
            {
                string uuid = UP_AVSpeechUtterance_get_voice(Uuid);
                return _ObjectCache._Create(typeof(AVSpeechSynthesisVoice), uuid) as AVSpeechSynthesisVoice;
            }
            set
            {
                UP_AVSpeechUtterance_set_voice(Uuid, (value!=null)?value.Uuid:"");
            }
        }
        public virtual float volume
        {
            get
            {
                return UP_AVSpeechUtterance_get_volume(Uuid);
            }
            set
            {
                UP_AVSpeechUtterance_set_volume(Uuid, value);
            }
        }
    }
}
