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
            // Reading this flag makes _SpeechInit's static setup run before any member here is
            // used; the branch body stays empty because only the read matters.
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
            var _impResult = UP_AVSpeechSynthesisVoice_speechVoices();
            var _impResult_p = _Serializer._Deserialize(_impResult);
            // Returns null when the deserialized value is not an object array.
            return _impResult_p as object[];
        }

        public static AVSpeechSynthesisVoice Voice(string language)
        {
            var _impResult = UP_AVSpeechSynthesisVoice_voiceWithLanguage_(language);
            var _impResult_p = _impResult;
            var _impResult_obj = _ObjectCache._Create(typeof(AVSpeechSynthesisVoice), _impResult_p);
            // Returns null if the cache produced something other than an AVSpeechSynthesisVoice.
            return _impResult_obj as AVSpeechSynthesisVoice;
        }


    }
}
