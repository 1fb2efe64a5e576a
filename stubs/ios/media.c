/* Stand-in for the iOS device's AVFoundation (speech synthesis, URL assets, export sessions) and
 * MediaPlayer (movie player, media library).
 * Seeds (Stub_seed):
 *   "voices": {"current":"en-US","languages":["en-US","fr-FR"]}, the installed speech voices and
 *             the user's language;
 *   "songs":  [{"title":"...","artist":"...","playbackDuration":201.5}, ...], the songs of the
 *             media library, each by its MPMediaItemProperty names. */
#include <stdio.h>
#include <ctype.h>
#include <unistd.h>
#include "stub.h"

/* ---- Speech: utterances, voices, the synthesizer ---- */

int UP_SpeechXT_init(void) { LOG(""); return 1; }

char *UP_AVSpeechUtterance_alloc_initWithString_(const char *cls, const char *text)
{
	LOG("%s, %s", cls, text);
	const char *h = obj_new(cls);
	obj_set_str(h, "speechString", text ? text : "");
	obj_set_num(h, "rate", 0.5);
	obj_set_num(h, "pitchMultiplier", 1);
	obj_set_num(h, "volume", 1);
	return ret_str(h);
}

GET_STR(AVSpeechUtterance, speechString)
PROP_STR(AVSpeechUtterance, voice)
PROP_NUM(AVSpeechUtterance, float, rate)
PROP_NUM(AVSpeechUtterance, float, pitchMultiplier)
PROP_NUM(AVSpeechUtterance, float, volume)
PROP_NUM(AVSpeechUtterance, double, preUtteranceDelay)
PROP_NUM(AVSpeechUtterance, double, postUtteranceDelay)

char *UP_AVSpeechSynthesisVoice_currentLanguageCode(void)
{
	LOG("");
	return ret_str(cJSON_GetStringValue(cJSON_GetObjectItemCaseSensitive(seed_get("voices"), "current")));
}

/* The one voice object of an installed language, or NULL. */
static const char *voice_of(const char *lang)
{
	cJSON *l;
	cJSON_ArrayForEach(l, cJSON_GetObjectItemCaseSensitive(seed_get("voices"), "languages"))
		if (lang && cJSON_IsString(l) && !strcmp(l->valuestring, lang)) {
			const char *v;
			for (int i = 0; (v = obj_nth("AVSpeechSynthesisVoice", i)) != NULL; i++)
				if (!strcmp(obj_str(v, "language"), lang))
					return v;
			v = obj_new("AVSpeechSynthesisVoice");
			obj_set_str(v, "language", lang);
			return v;
		}
	return NULL;
}

char *UP_AVSpeechSynthesisVoice_voiceWithLanguage_(const char *lang) { LOG("%s", lang); return ret_str(voice_of(lang)); }

char *UP_AVSpeechSynthesisVoice_speechVoices(void)
{
	LOG("");
	cJSON *voices = cJSON_CreateArray(), *l;
	cJSON_ArrayForEach(l, cJSON_GetObjectItemCaseSensitive(seed_get("voices"), "languages"))
		cJSON_AddItemToArray(voices, ref_json(voice_of(cJSON_GetStringValue(l))));
	return ret_json(voices);
}

GET_STR(AVSpeechSynthesisVoice, language)

PROP_STR(AVSpeechSynthesizer, delegate)
HANDLER(AVSpeechSynthesizerDelegate, speechSynthesizer_didCancelSpeechUtterance_)
HANDLER(AVSpeechSynthesizerDelegate, speechSynthesizer_didContinueSpeechUtterance_)
HANDLER(AVSpeechSynthesizerDelegate, speechSynthesizer_didFinishSpeechUtterance_)
HANDLER(AVSpeechSynthesizerDelegate, speechSynthesizer_didPauseSpeechUtterance_)
HANDLER(AVSpeechSynthesizerDelegate, speechSynthesizer_didStartSpeechUtterance_)
HANDLER(AVSpeechSynthesizerDelegate, speechSynthesizer_willSpeakRangeOfSpeechString_utterance_)

static cJSON *speech_args(const char *synth, const char *utt)
{
	cJSON *args = cJSON_CreateObject();
	cJSON_AddStringToObject(args, "synthesizer", synth);
	cJSON_AddStringToObject(args, "utterance", utt);
	return args;
}

/* Speaks at once: the delegate hears the start, each word's range (in UTF-16 units, as
 * NSString counts) and the finish. */
void UP_AVSpeechSynthesizer_speakUtterance_(const char *h, const char *utt)
{
	LOG("%s, %s", h, utt);
	const char *del = obj_str(h, "delegate"), *text = obj_str(utt, "speechString");
	if (text == NULL)
		return;
	handler_call_void(del, "speechSynthesizer_didStartSpeechUtterance_", speech_args(h, utt));
	int pos = 0, start = -1;
	for (const unsigned char *c = (const unsigned char *)text;; c++) {
		int gap = *c == 0 || isspace(*c);
		if (gap && start >= 0) {
			cJSON *args = speech_args(h, utt), *range = cJSON_AddObjectToObject(args, "characterRange");
			cJSON_AddStringToObject(range, "__struct", "NSRange");
			cJSON_AddNumberToObject(range, "location", start);
			cJSON_AddNumberToObject(range, "length", pos - start);
			handler_call_void(del, "speechSynthesizer_willSpeakRangeOfSpeechString_utterance_", args);
			start = -1;
		} else if (!gap && start < 0)
			start = pos;
		if (*c == 0)
			break;
		if ((*c & 0xC0) != 0x80)
			pos += *c >= 0xF0 ? 2 : 1;
	}
	handler_call_void(del, "speechSynthesizer_didFinishSpeechUtterance_", speech_args(h, utt));
}

/* ---- Assets and export: the export copies the asset's file to the output URL ---- */

int UP_MediaPlayerXT_init(void) { LOG(""); return 1; }

char *UP_AVURLAsset_assetWithURL_(const char *url)
{
	LOG("%s", url);
	const char *h = obj_new("AVURLAsset");
	obj_set_str(h, "URL", url);
	return ret_str(h);
}

char *UP_AVAssetExportSession_alloc_initWithAsset_presetName_(const char *cls, const char *asset, const char *preset)
{
	LOG("%s, %s, %s", cls, asset, preset);
	if (!obj_exists(asset) || preset == NULL)
		return NULL;
	const char *h = obj_new(cls);
	obj_set_str(h, "asset", asset);
	obj_set_str(h, "presetName", preset);
	return ret_str(h);
}

PROP_STR(AVAssetExportSession, outputFileType)
SET_STR(AVAssetExportSession, outputURL)
SET_NUM(AVAssetExportSession, int, shouldOptimizeForNetworkUse)
GET_NUM(AVAssetExportSession, int, status)
GET_STR(AVAssetExportSession, error)

/* The path of a file URL, or NULL. */
static const char *file_path(const char *url)
{
	const char *scheme = obj_str(url, "scheme");
	return scheme && !strcmp(scheme, "file") ? obj_str(url, "path") : NULL;
}

/* Ends Completed (3) with the file written, or Failed (4) with an AVFoundation error: -11823 when
 * a file is already at the output URL, -11800 when the asset cannot be read or written. */
void UP_AVAssetExportSession_exportAsynchronouslyWithCompletionHandler_(const char *h, const char *handler)
{
	LOG("%s, %s", h, handler);
	const char *in = file_path(obj_str(obj_str(h, "asset"), "URL")), *out = file_path(obj_str(h, "outputURL"));
	FILE *src = in ? fopen(in, "rb") : NULL, *dst;
	int code = -11800;
	if (out && access(out, F_OK) == 0)
		code = -11823;
	else if (src && out && obj_str(h, "outputFileType") && (dst = fopen(out, "wb")) != NULL) {
		char buf[4096];
		size_t n;
		while ((n = fread(buf, 1, sizeof buf, src)) > 0)
			fwrite(buf, 1, n, dst);
		code = fclose(dst) ? -11800 : 0;
	}
	if (src)
		fclose(src);
	obj_set_num(h, "status", code ? 4 : 3);
	if (code)
		obj_set_str(h, "error", error_new("AVFoundationErrorDomain", code, code == -11823 ? "Cannot Save" : "The operation could not be completed"));
	cb_call_void(handler, cJSON_CreateObject());
}

/* ---- Movie player: loads once it has a content URL; stopping ends playback ---- */

char *UP_MPMoviePlayerViewController_get_moviePlayer(const char *h)
{
	LOG("%s", h);
	if (obj_str(h, "moviePlayer") == NULL && obj_exists(h))
		obj_set_str(h, "moviePlayer", obj_new("MPMoviePlayerController"));
	return ret_str(obj_str(h, "moviePlayer"));
}

SET_STR(MPMoviePlayerController, contentURL)
SET_NUM(MPMoviePlayerController, int, controlStyle)
SET_NUM(MPMoviePlayerController, int, movieSourceType)
SET_NUM(MPMoviePlayerController, int, shouldAutoplay)
GET_NUM(MPMoviePlayerController, int, loadState)

static void movie_play(const char *h);

/* Playable and playthrough OK (3); then plays if shouldAutoplay (on by default). */
static void movie_prepare(const char *h)
{
	const char *url = obj_str(h, "contentURL");
	if (obj_num(h, "loadState", 0) != 0 || !obj_exists(url))
		return;
	obj_set_num(h, "loadState", 3);
	notification_post("MPMoviePlayerLoadStateDidChangeNotification", h, NULL);
	if (obj_num(h, "shouldAutoplay", 1))
		movie_play(h);
}

static void movie_play(const char *h)
{
	movie_prepare(h);
	if (obj_num(h, "loadState", 0) != 0)
		obj_set_num(h, "playing", 1);
}

void UP_MPMoviePlayerController_prepareToPlay(const char *h) { LOG("%s", h); movie_prepare(h); }
void UP_MPMoviePlayerController_play(const char *h) { LOG("%s", h); movie_play(h); }

/* A playing movie stops, leaves full screen if it was shown so, and finishes as the user exited (2). */
void UP_MPMoviePlayerController_stop(const char *h)
{
	LOG("%s", h);
	if (!obj_num(h, "playing", 0))
		return;
	obj_set_num(h, "playing", 0);
	if (obj_num(h, "controlStyle", 0) == 2)
		notification_post("MPMoviePlayerDidExitFullscreenNotification", h, NULL);
	cJSON *info = cJSON_CreateObject();
	cJSON_AddNumberToObject(info, "MPMoviePlayerPlaybackDidFinishReasonUserInfoKey", 2);
	notification_post("MPMoviePlayerPlaybackDidFinishNotification", h, info);
}

/* ---- Media library: the seeded songs ---- */

char *UP_MPMediaQuery_songsQuery(void) { LOG(""); return ret_str(obj_new("MPMediaQuery")); }

char *UP_MPMediaQuery_get_items(const char *h)
{
	LOG("%s", h);
	cJSON *items = cJSON_CreateArray(), *song, *p;
	cJSON_ArrayForEach(song, seed_get("songs")) {
		const char *item = obj_new("MPMediaItem");
		cJSON_ArrayForEach(p, song)
			obj_set(item, p->string, cJSON_Duplicate(p, 1));
		cJSON_AddItemToArray(items, ref_json(item));
	}
	return ret_json(items);
}

char *UP_MPMediaEntity_valueForProperty_(const char *h, const char *property)
{
	LOG("%s, %s", h, property);
	return obj_json(h, property);
}
