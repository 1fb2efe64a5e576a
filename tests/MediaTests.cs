/*
 * Exercises the speech, movie-player, media-library and asset-export wrappers against a stubbed
 * device. The constructor starts the device and seeds a voice list with a current language. Each
 * test drives one wrapper and asserts on the values, events or files it yields. Native callbacks
 * are simulated with Device.Fire, which takes the Uuid of an object's delegate, a selector string
 * and a JSON object whose values are Uuids of wrapped objects. File tests use fixed names in the
 * temp directory, and TempFile clears each one first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TELREVIK.iOS.Native.AVFoundation;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.MediaPlayer;
using Xunit;

public class MediaTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one. The seed gives two
	/// voices with en-GB as the current language, and the voice test relies on that order and
	/// choice.
	/// </summary>
	public MediaTests ()
	{
		Device.Start ();
		Device.Stub_seed ("voices", "{\"current\":\"en-GB\",\"languages\":[\"en-GB\",\"fr-FR\"]}");
	}

	[Fact]
	public void UtteranceIsMadeAndTuned ()
	{
		AVSpeechUtterance u = new AVSpeechUtterance ("Hello world");
		// A fresh utterance keeps its text, the default rate, and unit pitch and volume; the tuple
		// compares all four at once.
		Assert.Equal (("Hello world", AVSpeechUtterance.DefaultSpeechRate, 1f, 1f), (u.speechString, u.rate, u.pitchMultiplier, u.volume));
		AVSpeechSynthesisVoice french = AVSpeechSynthesisVoice.Voice ("fr-FR");
		u.rate = AVSpeechUtterance.MinimumSpeechRate;
		u.pitchMultiplier = 1.5f;
		u.volume = 0.25f;
		u.preUtteranceDelay = 0.5;
		u.postUtteranceDelay = 2;
		u.voice = french;
		// The minimum speech rate is expected to read back as 0. The delays are doubles, so 2 is
		// written as 2.0 to match the tuple's element types.
		Assert.Equal ((0f, 1.5f, 0.25f, 0.5, 2.0), (u.rate, u.pitchMultiplier, u.volume, u.preUtteranceDelay, u.postUtteranceDelay));
		Assert.Same (french, u.voice);
		// Clearing the voice is allowed, and null reads back as null.
		u.voice = null;
		Assert.Null (u.voice);
	}

	[Fact]
	public void VoicesByLanguageListAndCurrentLanguage ()
	{
		AVSpeechSynthesisVoice french = AVSpeechSynthesisVoice.Voice ("fr-FR");
		Assert.Equal ("fr-FR", french.language);
		// Two lookups of the same language yield the same instance, so voices are cached per
		// language. An unknown code gives null rather than throwing.
		Assert.Same (french, AVSpeechSynthesisVoice.Voice ("fr-FR"));
		Assert.Null (AVSpeechSynthesisVoice.Voice ("xx-XX"));
		object[] voices = AVSpeechSynthesisVoice.SpeechVoices ();
		// The list follows the seeded order, so index 1 is the French voice and must be the same
		// cached object.
		Assert.Equal (new[] { "en-GB", "fr-FR" }, Array.ConvertAll (voices, v => ((AVSpeechSynthesisVoice)v).language));
		Assert.Same (french, voices [1]);
		Assert.Equal ("en-GB", AVSpeechSynthesisVoice.CurrentLanguageCode ());
	}

	[Fact]
	public void SpeakingAnUtteranceStartsAndFinishesIt ()
	{
		AVSpeechSynthesizer synth = new AVSpeechSynthesizer ();
		AVSpeechUtterance u = new AVSpeechUtterance ("Hi");
		List<string> seen = new List<string> ();
		// Each handler records whether the sender and the event's utterance are the expected
		// objects, so a wrong source shows up as False in the string.
		synth.DidStart += (s, e) => seen.Add ("start " + (s == synth && e.utterance == u));
		synth.DidFinish += (s, e) => seen.Add ("finish " + (s == synth && e.utterance == u));
		synth.SpeakUtterance (u);
		// Speaking completes synchronously here: both events have fired by the time SpeakUtterance
		// returns.
		Assert.Equal (new[] { "start True", "finish True" }, seen);
	}

	/// <summary>
	/// Delegate subclass that records finished texts and each spoken range as its NSRange string.
	/// It is used to check that a user-supplied delegate takes over from the event handlers.
	/// </summary>
	class SpeechDelegate : AVSpeechSynthesizerDelegate
	{
		public List<string> seen = new List<string> ();

		public override void DidFinish (AVSpeechSynthesizer synthesizer, AVSpeechUtterance utterance)
		{
			seen.Add ("finish " + utterance.speechString);
		}

		public override void WillSpeakRangeOfSpeechString (AVSpeechSynthesizer synthesizer, NSRange characterRange, AVSpeechUtterance utterance)
		{
			seen.Add (characterRange.ToString ());
		}
	}

	[Fact]
	public void SynthesizerEventsAndDelegateSubclass ()
	{
		AVSpeechSynthesizer synth = new AVSpeechSynthesizer ();
		AVSpeechUtterance u = new AVSpeechUtterance ("Héllo  wörld 😀!");
		List<object> seen = new List<object> ();
		EventHandler<AVSpeechSynthesizer.DidPauseEventArgs> paused = (s, e) => seen.Add ("pause");
		// Ranges count UTF-16 units and split on whitespace. The double space puts the second word
		// at 7, and the last range (13,3) spans the emoji's surrogate pair plus the exclamation
		// mark.
		synth.WillSpeakRangeOfSpeechString += (s, e) => seen.Add (e.characterRange);
		synth.DidPause += paused;
		synth.DidContinue += (s, e) => seen.Add ("continue");
		synth.DidCancel += (s, e) => seen.Add ("cancel " + (e.utterance == u));
		synth.SpeakUtterance (u);
		Assert.Equal (new object[] { new NSRange (0, 5), new NSRange (7, 5), new NSRange (13, 3) }, seen);
		// Delegate callbacks receive the synthesizer and utterance as Uuids inside a JSON object,
		// and this one payload serves all four fired selectors.
		string args = "{\"synthesizer\":\"" + synth.Uuid + "\",\"utterance\":\"" + u.Uuid + "\"}";
		Device.Fire (synth.Delegate.Uuid, "speechSynthesizer:didPauseSpeechUtterance:", args);
		Device.Fire (synth.Delegate.Uuid, "speechSynthesizer:didContinueSpeechUtterance:", args);
		// Once the pause handler is removed, the second pause fire adds nothing. So the three
		// entries after the ranges hold a single pause.
		synth.DidPause -= paused;
		Device.Fire (synth.Delegate.Uuid, "speechSynthesizer:didPauseSpeechUtterance:", args);
		Device.Fire (synth.Delegate.Uuid, "speechSynthesizer:didCancelSpeechUtterance:", args);
		Assert.Equal (new object[] { "pause", "continue", "cancel True" }, seen.GetRange (3, 3));

		SpeechDelegate own = new SpeechDelegate ();
		// Assigning a custom delegate takes over the callbacks. Speaking "Go" therefore reaches
		// own.seen and leaves the event list at six entries.
		synth.Delegate = own;
		Assert.Same (own, synth.Delegate);
		synth.SpeakUtterance (new AVSpeechUtterance ("Go"));
		Assert.Equal (new[] { "(location:0, length:2)", "finish Go" }, own.seen);
		Assert.Equal (6, seen.Count);
		// Subscribing to an event again puts an internal delegate back in place of the custom one,
		// so the next utterance raises DidStart into seen.
		synth.DidStart += (s, e) => seen.Add ("start");
		Assert.NotSame (own, synth.Delegate);
		synth.SpeakUtterance (u);
		Assert.Equal ("start", seen [6]);
	}

	[Fact]
	public void MoviePlaysAndPostsItsNotifications ()
	{
		MPMoviePlayerViewController controller = new MPMoviePlayerViewController ();
		MPMoviePlayerController player = controller.moviePlayer;
		Assert.Same (player, controller.moviePlayer);
		List<string> seen = new List<string> ();
		// The handler reads loadState when the notification arrives, so the string shows the state
		// set just before LoadStateDidChange is raised.
		player.LoadStateDidChange += (s, e) => seen.Add ("load " + (s == player) + " " + player.loadState);
		player.DidExitFullscreen += (s, e) => seen.Add ("exit");
		player.PlaybackDidFinish += (s, e) => seen.Add ("finish " + e.userInfo ["MPMoviePlayerPlaybackDidFinishReasonUserInfoKey"]);
		player.contentURL = new NSURL ("http://example.com/movie.mp4");
		player.controlStyle = MPMovieControlStyle.Fullscreen;
		player.movieSourceType = MPMovieSourceType.Streaming;
		player.shouldAutoplay = false;
		Assert.Equal (MPMovieLoadState.Unknown, player.loadState);
		// Preparing with content set raises one load change to Playable plus PlaythroughOK. With
		// shouldAutoplay false, the Stop that follows raises neither exit nor finish.
		player.PrepareToPlay ();
		player.Stop ();
		Assert.Equal (new[] { "load True Playable, PlaythroughOK" }, seen);
		// Only after Play does Stop leave fullscreen and post the finish notification. The reason
		// is read from userInfo under its string key.
		player.Play ();
		player.Stop ();
		Assert.Equal (new[] { "load True Playable, PlaythroughOK", "exit", "finish 2" }, seen);
	}

	[Fact]
	public void MovieWithoutContentDoesNotLoadAndAutoplayPlaysOnPrepare ()
	{
		MPMoviePlayerController player = new MPMoviePlayerViewController ().moviePlayer;
		int finished = 0;
		EventHandler<NSNotificationEventArgs> onFinish = (s, e) => finished++;
		player.PlaybackDidFinish += onFinish;
		// Without a contentURL, play and stop do nothing: the load state stays Unknown and no
		// finish is posted.
		player.Play ();
		player.Stop ();
		Assert.Equal ((MPMovieLoadState.Unknown, 0), (player.loadState, finished));
		player.contentURL = new NSURL ("/tmp/movie.mov", false);
		// shouldAutoplay is left at its default here, so PrepareToPlay on a file URL starts
		// playback. That is why the following Stop posts a finish.
		player.PrepareToPlay ();
		player.Stop ();
		Assert.Equal (1, finished);
		// Playing again after removing the handler must leave the count at 1.
		player.PlaybackDidFinish -= onFinish;
		player.Play ();
		player.Stop ();
		Assert.Equal (1, finished);
	}

	[Fact]
	public void SongsQueryAnswersTheLibraryItems ()
	{
		// The second song lacks artist and duration, so missing keys must read back as null.
		Device.Stub_seed ("songs", "[{\"title\":\"Blue\",\"artist\":\"Ann\",\"playbackDuration\":201.5},{\"title\":\"Red\"}]");
		object[] items = MPMediaQuery.SongsQuery ().items;
		Assert.Equal (2, items.Length);
		MPMediaItem blue = Assert.IsType<MPMediaItem> (items [0]);
		// Values keep their JSON types, so the duration comes back as a double, not a string.
		Assert.Equal (new object[] { "Blue", "Ann", 201.5 }, new[] { blue.Value ("title"), blue.Value ("artist"), blue.Value ("playbackDuration") });
		Assert.Null (((MPMediaItem)items [1]).Value ("artist"));
	}

	/// <summary>
	/// Builds a temp-directory path with a fixed prefix and deletes any leftover file, so each test
	/// starts without it. File.Delete does not throw when the file is absent.
	/// </summary>
	static string TempFile (string name)
	{
		string path = Path.Combine (Path.GetTempPath (), "media-test-" + name);
		File.Delete (path);
		return path;
	}

	[Fact]
	public void AssetExportsToTheOutputURL ()
	{
		string source = TempFile ("in.mov"), output = TempFile ("out.mov");
		File.WriteAllBytes (source, new byte[] { 1, 2, 3 });
		// The passthrough preset is expected to copy the source bytes unchanged, which the last
		// assertion checks.
		AVAssetExportSession export = new AVAssetExportSession (AVURLAsset.Asset (new NSURL (source, false)), "AVAssetExportPresetPassthrough");
		export.outputURL = new NSURL (output, false);
		export.outputFileType = "com.apple.quicktime-movie";
		export.shouldOptimizeForNetworkUse = true;
		Assert.Equal (AVAssetExportSessionStatus.Unknown, export.status);
		AVAssetExportSessionStatus done = AVAssetExportSessionStatus.Unknown;
		// The completion handler runs before ExportAsynchronously returns, so done already holds
		// the final status on the next line.
		export.ExportAsynchronously (() => done = export.status);
		Assert.Equal (AVAssetExportSessionStatus.Completed, done);
		Assert.Null (export.error);
		Assert.Equal ("com.apple.quicktime-movie", export.outputFileType);
		Assert.Equal (new byte[] { 1, 2, 3 }, File.ReadAllBytes (output));
	}

	[Fact]
	public void FailedExportReportsItsError ()
	{
		string output = TempFile ("taken.mov");
		// The output path already exists and is also the source. Export must therefore fail, with
		// the shown code in the AVFoundation error domain.
		File.WriteAllBytes (output, new byte[0]);
		AVAssetExportSession taken = new AVAssetExportSession (AVURLAsset.Asset (new NSURL (output, false)), "AVAssetExportPresetLowQuality");
		taken.outputURL = new NSURL (output, false);
		taken.outputFileType = "public.mpeg-4";
		// A null completion handler is accepted, and status and error are still set.
		taken.ExportAsynchronously (null);
		Assert.Equal ((AVAssetExportSessionStatus.Failed, -11823, "AVFoundationErrorDomain"), (taken.status, taken.error.Code (), taken.error.Domain ()));

		AVAssetExportSession missing = new AVAssetExportSession (AVURLAsset.Asset (new NSURL (TempFile ("none.mov"), false)), "AVAssetExportPresetLowQuality");
		missing.outputURL = new NSURL (TempFile ("none-out.mov"), false);
		missing.outputFileType = "public.mpeg-4";
		bool called = false;
		// A missing source also fails, yet still calls the handler and leaves no output file
		// behind.
		missing.ExportAsynchronously (() => called = true);
		Assert.True (called);
		Assert.Equal ((AVAssetExportSessionStatus.Failed, -11800), (missing.status, missing.error.Code ()));
		Assert.False (File.Exists (TempFile ("none-out.mov")));
	}
}
