/*
 * Declares native calls for speech voices: the language of one voice, the current language code,
 * the list of voices and the voice for a language. Each returns its result as a string.
 */
using System.Runtime.InteropServices;

namespace TELREVIK.iOS.Native.AVFoundation
{
    public partial class AVSpeechSynthesisVoice
    {
        [DllImport("__Internal")]
        protected extern static string UP_AVSpeechSynthesisVoice_get_language(string objUuid);
        [DllImport("__Internal")]
        protected extern static string UP_AVSpeechSynthesisVoice_currentLanguageCode();
        [DllImport("__Internal")]
        protected extern static string UP_AVSpeechSynthesisVoice_speechVoices();
        [DllImport("__Internal")]
        protected extern static string UP_AVSpeechSynthesisVoice_voiceWithLanguage_(string language);
    }
}
