/*
 * Wraps a native speech voice: the instance property reads native data by the object's Uuid, and
 * static methods return the current language code, the voice list, or a voice for a language.
 */
using TELREVIK.iOS.Native.UIKit;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.MediaPlayer;
using TELREVIK.iOS.Native.AudioToolbox;
using TELREVIK.iOS.Native.CoreGraphics;
using TELREVIK.iOS.Native.Internals;

namespace TELREVIK.iOS.Native.AVFoundation
{
    public partial class AVSpeechSynthesisVoice : NSObject
    {
        static AVSpeechSynthesisVoice()
        {
            // Reading this field makes _SpeechInit's static initialization run first.
            if(_SpeechInit._initialized)
            {
            }
        }

        public virtual string language
        {
            get
            {
                return UP_AVSpeechSynthesisVoice_get_language(Uuid);
            }
        }

        public static string CurrentLanguageCode()
        {
            return UP_AVSpeechSynthesisVoice_currentLanguageCode();
        }

        public static object[] SpeechVoices()
        {
            // The as cast yields null if the deserialized value is not an object array.
            return _Serializer._Deserialize(UP_AVSpeechSynthesisVoice_speechVoices()) as object[];
        }

        public static AVSpeechSynthesisVoice Voice(string language)
        {
            var uuid = UP_AVSpeechSynthesisVoice_voiceWithLanguage_(language);
            // The native lookup returns only an identifier, which the cache turns into a wrapper;
            // the cast yields null if that wrapper is not an AVSpeechSynthesisVoice.
            return _ObjectCache._Create(typeof(AVSpeechSynthesisVoice), uuid) as AVSpeechSynthesisVoice;
        }


    }
}
