/*
 * Tests the GameKit wrappers and the GameKitXT helper against seeded Game Center state. The
 * constructor seeds the local player account and two other players, then assigns
 * authenticateHandler, which signs the local player in with that account. Make builds a wrapper on
 * a fresh native object and fills it by key, and Args turns name and value pairs into the JSON
 * argument object Device.Fire expects. FindMatch and Load turn callback calls into return values;
 * this works because the callbacks run before the calls return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using TELREVIK.iOS.GameKit;
using TELREVIK.iOS.Native.Foundation;
using TELREVIK.iOS.Native.GameKit;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.iOS.Native.UIKit;
using Xunit;

public class GameKitTests
{
	/// <summary>
	/// The local player G:1 has G:2 as its only friend; G:3 has no photo, which the photo test
	/// relies on.
	/// </summary>
	const string Account = "{\"playerID\":\"G:1\",\"alias\":\"Ace\",\"displayName\":\"Ann\",\"friends\":[\"G:2\"],\"photo\":\"ann.png\"}";
	const string Players = "[{\"playerID\":\"G:2\",\"alias\":\"Bo\",\"displayName\":\"Bob\",\"photo\":\"bob.png\"},{\"playerID\":\"G:3\",\"alias\":\"Cy\",\"displayName\":\"Cyd\"}]";

	public GameKitTests ()
	{
		Device.Start ();
		Device.Stub_seed ("localPlayer", Account);
		Device.Stub_seed ("players", Players);
		// Assigning the handler signs in at once with the seeded account, as the tests below show,
		// so each test starts signed in.
		GKLocalPlayer.LocalPlayer ().authenticateHandler = (vc, error) => { };
	}

	/// <summary>
	/// Wraps a fresh native object of the named class as T and sets each pair of the JSON object on
	/// it by key; values must be a JSON object, or the cast throws.
	/// </summary>
	static T Make<T> (string className, string values) where T : NSObject
	{
		T obj = (T)_ObjectCache._Create (typeof(T), Device.UP_NSObject_alloc_init (className));
		foreach (var pair in (Dictionary<object, object>)_Serializer._Deserialize (values)) {
			obj.SetValueForKey (pair.Value, (string)pair.Key);
		}
		return obj;
	}

	/// <summary>
	/// Pairs are read as name then value, so an even count is needed; an NSObject value is sent as
	/// its Uuid, and any other value, null among them, as it is.
	/// </summary>
	static string Args (params object[] pairs)
	{
		Dictionary<object, object> args = new Dictionary<object, object> ();
		for (int i = 0; i < pairs.Length; i += 2) {
			args [pairs [i]] = pairs [i + 1] is NSObject ? ((NSObject)pairs [i + 1]).Uuid : pairs [i + 1];
		}
		return _Serializer._Serialize (args);
	}

	[DllImport ("libc")]
	static extern int dup (int fd);
	[DllImport ("libc")]
	static extern int dup2 (int fd, int to);
	[DllImport ("libc")]
	static extern int close (int fd);

	/// <summary>
	/// What the device logged to stderr while the action ran.
	/// </summary>
	static string DeviceLog (Action action)
	{
		string path = Path.GetTempFileName ();
		// File descriptor 2 is copied, then pointed at the temp file, so whatever the native side
		// writes to stderr during the action lands in the file; the saved copy is put back before
		// the file closes, then released.
		int saved = dup (2);
		using (FileStream file = File.OpenWrite (path)) {
			dup2 ((int)file.SafeFileHandle.DangerousGetHandle (), 2);
			action ();
			dup2 (saved, 2);
		}
		close (saved);
		return File.ReadAllText (path);
	}

	[Fact]
	public void AuthenticatesInBothStylesAndLoadsFriends ()
	{
		GKLocalPlayer me = GKLocalPlayer.LocalPlayer ();
		Assert.Same (me, GKLocalPlayer.LocalPlayer ());
		List<object> answers = new List<object> ();
		me.authenticateHandler = (vc, error) => answers.AddRange (new object[] { vc, error });
		me.Authenticate (error => answers.Add (error));
		// Assigning the handler calls it at once with a null view controller and a null error, and
		// Authenticate then calls its block with null, giving three nulls.
		Assert.Equal (new object[] { null, null, null }, answers);
		Assert.True (me.authenticated);
		Assert.Equal (("G:1", "Ace", "Ann"), (me.playerID, me.alias, me.displayName));
		object[] friends = null;
		me.LoadFriends ((ids, error) => friends = ids);
		Assert.Equal (new object[] { "G:2" }, friends);
	}

	[Fact]
	public void ReportsAnAchievementKeepingTheHighestPercent ()
	{
		// 60 is reported first, then 40 for the same id; the stored percent stays at the higher
		// 60, kept as 60L.
		foreach (double percent in new[] { 60.0, 40.0 }) {
			GKAchievement achievement = new GKAchievement ("loop");
			achievement.percentComplete = percent;
			// failed starts non-null, so Assert.Null shows the callback ran and passed a null
			// error.
			NSError failed = new NSError ();
			achievement.ReportAchievement (error => failed = error);
			Assert.Null (failed);
		}
		Dictionary<object, object> kept = (Dictionary<object, object>)GKLocalPlayer.LocalPlayer ().ValueForKey ("achievements");
		Assert.Equal (60L, kept ["loop"]);
	}

	/// <summary>
	/// Returns null if LoadScores did not call back before returning.
	/// </summary>
	static object[] Load (GKLeaderboard board)
	{
		object[] scores = null;
		board.LoadScores ((s, error) => scores = s);
		return scores;
	}

	[Fact]
	public void ReportedScoreIsRankedInItsLeaderboard ()
	{
		GKScore score = new GKScore ("laps");
		score.value = 1234;
		NSError failed = new NSError ();
		score.ReportScore (error => failed = error);
		Assert.Null (failed);
		GKScore loaded = (GKScore)Load (new GKLeaderboard { category = "laps" }) [0];
		// The reported score comes back as the local player's, formatted as plain digits, ranked 1
		// and dated within the last minute.
		Assert.Equal (("G:1", "1234", 1), (loaded.playerID, loaded.formattedValue, loaded.rank));
		Assert.True ((DateTime.Now - loaded.date).TotalMinutes < 1);
	}

	[Fact]
	public void ShowsABannerAndCallsItsCompletion ()
	{
		bool done = false;
		GKNotificationBanner.ShowBanner ("Title", "Message", () => done = true);
		Assert.True (done);
	}

	[Fact]
	public void LoadsScoresByScopesRangeAndCategory ()
	{
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds ();
		Device.Stub_seed ("leaderboards", "{\"race\":\"Fastest\"}");
		// Seeded race scores: G:2 50 three days ago, G:3 70 and 30 now, G:1 40 now; G:2's 90
		// belongs to another category.
		Device.Stub_seed ("scores", "[{\"category\":\"race\",\"playerID\":\"G:2\",\"value\":50,\"date\":" + (now - 3 * 86400) + "}," +
			"{\"category\":\"race\",\"playerID\":\"G:3\",\"value\":70,\"date\":" + now + "},{\"category\":\"race\",\"playerID\":\"G:3\",\"value\":30,\"date\":" + now + "}," +
			"{\"category\":\"race\",\"playerID\":\"G:1\",\"value\":40,\"date\":" + now + "},{\"category\":\"other\",\"playerID\":\"G:2\",\"value\":90,\"date\":" + now + "}]");
		GKLeaderboard board = new GKLeaderboard { category = "race" };
		Func<object[], string> ids = scores => string.Join (" ", Array.ConvertAll (scores, s => ((GKScore)s).playerID + "=" + ((GKScore)s).formattedValue));
		// By default the list is ranked highest first, keeps only each player's best (G:3's 30
		// drops) and leaves out the other category; the title comes from the leaderboards seed.
		Assert.Equal ("G:3=70 G:2=50 G:1=40", ids (Load (board)));
		Assert.Equal ("Fastest", board.title);
		// Today drops G:2's three-day-old score.
		board.timeScope = GKLeaderboardTimeScope.Today;
		Assert.Equal ("G:3=70 G:1=40", ids (Load (board)));
		board.timeScope = GKLeaderboardTimeScope.Week;
		// Week brings that score back; friends only keeps the local player and its friend G:2,
		// dropping G:3.
		board.playerScope = GKLeaderboardPlayerScope.FriendsOnly;
		Assert.Equal ("G:2=50 G:1=40", ids (Load (board)));
		board.playerScope = GKLeaderboardPlayerScope.Global;
		// With Week and Global the order is G:3, G:2, G:1; a range at location 2 of length 1 gives
		// a single score, ranked 2.
		board.range = new NSRange (2, 1);
		Assert.Equal (2, ((GKScore)Load (board) [0]).rank);
		Assert.Single (Load (board));
	}

	class Finish : GKGameCenterControllerDelegate
	{
		public GKGameCenterViewController finished;

		public override void DidFinish (GKGameCenterViewController controller)
		{
			finished = controller;
		}
	}

	[Fact]
	public void ViewControllersAreConfiguredAndRaiseDidFinish ()
	{
		GKGameCenterViewController center = new GKGameCenterViewController ();
		center.viewState = GKGameCenterViewControllerState.Challenges;
		center.leaderboardCategory = "race";
		center.leaderboardTimeScope = GKLeaderboardTimeScope.Week;
		// Enums are stored as their numbers: Challenges as 2L, Week as 1L.
		Assert.Equal (new object[] { 2L, "race", 1L }, new[] { center.ValueForKey ("viewState"), center.ValueForKey ("leaderboardCategory"), center.ValueForKey ("leaderboardTimeScope") });
		List<object> finished = new List<object> ();
		center.DidFinish += (s, e) => finished.Add (s);
		// Each view controller has its own delegate object, stored under gameCenterDelegate,
		// leaderboardDelegate or achievementDelegate; firing on its Uuid raises DidFinish with the
		// controller as sender.
		Device.Fire ((string)center.ValueForKey ("gameCenterDelegate"), "gameCenterViewControllerDidFinish:", Args ("gameCenterViewController", center));
		GKLeaderboardViewController board = new GKLeaderboardViewController ();
		board.category = "race";
		board.timeScope = GKLeaderboardTimeScope.Today;
		board.DidFinish += (s, e) => finished.Add (s);
		Device.Fire ((string)board.ValueForKey ("leaderboardDelegate"), "leaderboardViewControllerDidFinish:", Args ("viewController", board));
		GKAchievementViewController achievements = new GKAchievementViewController ();
		achievements.DidFinish += (s, e) => finished.Add (s);
		Device.Fire ((string)achievements.ValueForKey ("achievementDelegate"), "achievementViewControllerDidFinish:", Args ("viewController", achievements));
		Assert.Equal (new object[] { center, board, achievements }, finished);
		Finish own = new Finish ();
		// Once an own delegate is set, the call fired on its Uuid reaches its DidFinish override.
		center.gameCenterDelegate = own;
		Device.Fire (own.Uuid, "gameCenterViewControllerDidFinish:", Args ("gameCenterViewController", center));
		Assert.Same (center, own.finished);
	}

	/// <summary>
	/// Passes the matchmaker's error out through failed; the match is null when none was found.
	/// </summary>
	static GKMatch FindMatch (GKMatchRequest request, out NSError failed)
	{
		GKMatch found = null;
		NSError error = null;
		GKMatchmaker.SharedMatchmaker ().FindMatch (request, (m, e) => { found = m; error = e; });
		failed = error;
		return found;
	}

	[Fact]
	public void MatchmakingInCodeAndThroughTheViewController ()
	{
		NSError failed;
		GKMatchRequest request = new GKMatchRequest { minPlayers = 2, maxPlayers = 2 };
		// With room for one other player the match holds only G:2; with invitees named, only G:3;
		// a minimum of 5, more than the three known players, fails with code 13 and no match.
		Assert.Equal (new object[] { "G:2" }, FindMatch (request, out failed).playerIDs);
		request.maxPlayers = 4;
		request.playersToInvite = new object[] { "G:3" };
		Assert.Equal (new object[] { "G:3" }, FindMatch (request, out failed).playerIDs);
		request.minPlayers = 5;
		Assert.Null (FindMatch (request, out failed));
		Assert.Equal (13, failed.Code ());

		GKMatchmakerViewController ui = new GKMatchmakerViewController (request);
		List<string> seen = new List<string> ();
		ui.DidFindMatch += (s, e) => seen.Add ("found " + e.match.Uuid);
		ui.WasCancelled += (s, e) => seen.Add ("cancelled");
		ui.DidFail += (s, e) => seen.Add ("failed " + e.error.Code ());
		// The view controller's delegate Uuid is read from matchmakerDelegate; Args sends the
		// match and the error as their Uuids.
		string mm = (string)ui.ValueForKey ("matchmakerDelegate");
		GKMatch match = Make<GKMatch> ("GKMatch", "{}");
		Device.Fire (mm, "matchmakerViewController:didFindMatch:", Args ("viewController", ui, "match", match));
		Device.Fire (mm, "matchmakerViewControllerWasCancelled:", Args ("viewController", ui));
		Device.Fire (mm, "matchmakerViewController:didFailWithError:", Args ("viewController", ui, "error", Make<NSError> ("NSError", "{\"code\":3}")));
		Assert.Equal (new[] { "found " + match.Uuid, "cancelled", "failed 3" }, seen);
	}

	[Fact]
	public void MatchSendsDataAndRaisesItsEvents ()
	{
		NSError failed;
		GKMatch match = FindMatch (new GKMatchRequest (), out failed);
		// A default request takes both other players.
		Assert.Equal (new object[] { "G:2", "G:3" }, match.playerIDs);
		NSData data = NSData.FromByteArray (new byte[] { 1, 2 });
		Assert.True (match.SendDataToAllPlayers (data, GKMatchSendDataMode.Reliable, null));
		List<string> seen = new List<string> ();
		match.DidReceive += (s, e) => seen.Add (e.playerID + " sent " + e.data.ToByteArray ().Length);
		match.PlayerDidChangeState += (s, e) => seen.Add (e.playerID + " " + e.state);
		match.DidFail += (s, e) => seen.Add ("failed " + e.error.Code ());
		string d = (string)match.ValueForKey ("delegate");
		// With no ShouldReinvitePlayer handler the answer is false; with one it is the handler's
		// result, true for this match and G:2.
		Assert.Equal ("false", Device.Fire (d, "match:shouldReinvitePlayer:", Args ("match", match, "playerID", "G:2")));
		match.ShouldReinvitePlayer = (m, id) => m == match && id == "G:2";
		Assert.Equal ("true", Device.Fire (d, "match:shouldReinvitePlayer:", Args ("match", match, "playerID", "G:2")));
		Device.Fire (d, "match:didReceiveData:fromPlayer:", Args ("match", match, "data", data, "playerID", "G:2"));
		// State 2 reaches the event as Disconnected.
		Device.Fire (d, "match:player:didChangeState:", Args ("match", match, "playerID", "G:3", "state", 2));
		Device.Fire (d, "match:didFailWithError:", Args ("match", match, "error", Make<NSError> ("NSError", "{\"code\":3}")));
		Assert.Equal (new[] { "G:2 sent 2", "G:3 Disconnected", "failed 3" }, seen);
		// Disconnect empties the player list, after which sending answers false.
		match.Disconnect ();
		Assert.Empty (match.playerIDs);
		Assert.False (match.SendDataToAllPlayers (data, GKMatchSendDataMode.Unreliable, null));
	}

	class DataOnly : GKMatchDelegate
	{
		public string from;

		public override void DidReceive (GKMatch match, NSData data, string playerID)
		{
			from = playerID;
		}
	}

	[Fact]
	public void DelegateMethodsNotOverriddenAreNotRegistered ()
	{
		NSError failed;
		GKMatch match = FindMatch (new GKMatchRequest (), out failed);
		DataOnly own = new DataOnly ();
		match.Delegate = own;
		// DataOnly does not override the reinvite method, so that call answers null, while
		// DidReceive still runs with null data.
		Assert.Null (Device.Fire (own.Uuid, "match:shouldReinvitePlayer:", Args ("match", match, "playerID", "G:2")));
		Device.Fire (own.Uuid, "match:didReceiveData:fromPlayer:", Args ("match", match, "data", null, "playerID", "G:3"));
		Assert.Equal ("G:3", own.from);
	}

	class Listener : GKLocalPlayerListener
	{
		/// <summary>
		/// Each override records a line, so the test can check which listener methods ran and with
		/// which values.
		/// </summary>
		public List<object> seen = new List<object> ();

		public override void DidAccept (GKPlayer player, GKInvite invite)
		{
			seen.Add (player.playerID + " accepted " + invite.inviter + " " + invite.playerGroup + " " + invite.playerAttributes);
		}
		public override void DidRequestMatchWithPlayers (GKPlayer player, object[] playerIDsToInvite)
		{
			seen.Add ("requested " + string.Join (",", playerIDsToInvite));
		}
		public override void ReceivedTurnEvent (GKPlayer player, GKTurnBasedMatch match, bool didBecomeActive)
		{
			GKTurnBasedParticipant current = match.currentParticipant;
			seen.Add (match.matchID + " turn of " + current.playerID + " of " + match.participants.Length + " " + didBecomeActive);
			// The index of currentParticipant in participants shows both give the same wrapper
			// instance; 0 means it is the first.
			seen.Add (Array.IndexOf (match.participants, current));
		}
		public override void ReceivedExchangeRequest (GKPlayer player, GKTurnBasedExchange exchange, GKTurnBasedMatch match)
		{
			seen.Add ("exchange " + exchange.Uuid + " in " + match.matchID);
		}
		public override void ReceivedExchangeReplies (GKPlayer player, object[] replies, GKTurnBasedExchange exchange, GKTurnBasedMatch match)
		{
			seen.Add (replies.Length + " replies");
		}
		public override void DidReceive (GKPlayer player, GKChallenge challenge)
		{
			seen.Add ("challenge " + challenge.Uuid);
		}
		public override void DidComplete (GKPlayer player, GKChallenge challenge, GKPlayer friendPlayer)
		{
			seen.Add ("completed for " + friendPlayer.playerID);
		}
	}

	[Fact]
	public void InvitesAndListenerEventsReachTheirHandlers ()
	{
		GKMatchmaker matchmaker = GKMatchmaker.SharedMatchmaker ();
		GKInvite invite = Make<GKInvite> ("GKInvite", "{\"inviter\":\"G:2\",\"playerGroup\":7,\"playerAttributes\":1}");
		string got = null;
		matchmaker.inviteHandler = (accepted, ids) => got = accepted.inviter + " " + ids;
		// The inviteHandler block is fired on the matchmaker's Uuid; a null playerIDsToInvite
		// concatenates as empty text, hence the trailing space.
		Device.Fire (matchmaker.Uuid, "inviteHandler", Args ("acceptedInvite", invite, "playerIDsToInvite", null));
		Assert.Equal ("G:2 ", got);
		Assert.NotNull (new GKMatchmakerViewController (invite).Uuid);

		GKLocalPlayer me = GKLocalPlayer.LocalPlayer ();
		Listener listener = new Listener ();
		me.RegisterListener (listener);
		// RegisterListener stores the listener's Uuid under the listener key.
		Assert.Equal (listener.Uuid, me.ValueForKey ("listener"));
		GKTurnBasedMatch match = Make<GKTurnBasedMatch> ("GKTurnBasedMatch", "{\"matchID\":\"M1\"}");
		string challenge = Device.UP_NSObject_alloc_init ("GKChallenge"), exchange = Device.UP_NSObject_alloc_init ("GKTurnBasedExchange");
		Device.Fire (listener.Uuid, "player:didAcceptInvite:", Args ("player", me, "invite", invite));
		Device.Fire (listener.Uuid, "player:didRequestMatchWithPlayers:", Args ("player", me, "playerIDsToInvite", new object[] { "G:2", "G:3" }));
		Device.Fire (listener.Uuid, "player:receivedExchangeRequest:forMatch:", Args ("player", me, "exchange", exchange, "match", match));
		Device.Fire (listener.Uuid, "player:receivedExchangeReplies:forCompletedExchange:forMatch:", Args ("player", me, "replies", new object[] { 1 }, "exchange", exchange, "match", match));
		Device.Fire (listener.Uuid, "player:didReceiveChallenge:", Args ("player", me, "challenge", challenge));
		Device.Fire (listener.Uuid, "player:didCompleteChallenge:issuedByFriend:", Args ("player", me, "challenge", challenge, "friendPlayer", me));
		// The 7 and 1 are the invite's seeded playerGroup and playerAttributes; friendPlayer is
		// the local player, so G:1.
		Assert.Equal (new object[] { "G:1 accepted G:2 7 1", "requested G:2,G:3", "exchange " + exchange + " in M1", "1 replies", "challenge " + challenge, "completed for G:1" }, listener.seen);
	}

	[Fact]
	public void TurnBasedValuesAreReadInAListenerEvent ()
	{
		GKTurnBasedParticipant first = Make<GKTurnBasedParticipant> ("GKTurnBasedParticipant", "{\"playerID\":\"G:1\"}");
		GKTurnBasedParticipant open = Make<GKTurnBasedParticipant> ("GKTurnBasedParticipant", "{}");
		GKTurnBasedMatch match = Make<GKTurnBasedMatch> ("GKTurnBasedMatch", "{\"matchID\":\"M2\"}");
		// participants holds the wrappers and currentParticipant the first of them; the listener
		// is never registered, since Fire targets its Uuid directly.
		match.SetValueForKey (new object[] { first, open }, "participants");
		match.SetValueForKey (first, "currentParticipant");
		Listener listener = new Listener ();
		Device.Fire (listener.Uuid, "player:receivedTurnEventForMatch:didBecomeActive:", Args ("player", GKLocalPlayer.LocalPlayer (), "match", match, "didBecomeActive", true));
		Assert.Equal (new object[] { "M2 turn of G:1 of 2 True", 0 }, listener.seen);
		Assert.Null (open.playerID);
	}

	[Fact]
	public void VoiceChatStartsReportsPlayersAndStops ()
	{
		NSError failed;
		GKMatch match = FindMatch (new GKMatchRequest { maxPlayers = 2 }, out failed);
		GKVoiceChat chat = match.VoiceChat ("team");
		// VoiceChat answers the same object for the same name.
		Assert.Same (chat, match.VoiceChat ("team"));
		List<string> states = new List<string> ();
		chat.playerStateUpdateHandler = (id, state) => states.Add (id + " " + state);
		chat.active = true;
		chat.Start ();
		Device.Fire (chat.Uuid, "playerStateUpdateHandler", Args ("playerID", "G:2", "state", (int)GKVoiceChatPlayerState.Speaking));
		// Before the fired Speaking update, the chat has already reported G:2, the other match
		// player, as Connected.
		Assert.Equal (new[] { "G:2 Connected", "G:2 Speaking" }, states);
		// active and started read back as 1L; Stop sets started to 0L.
		Assert.Equal (new object[] { 1L, 1L }, new[] { chat.ValueForKey ("active"), chat.ValueForKey ("started") });
		chat.Stop ();
		Assert.Equal (0L, chat.ValueForKey ("started"));
	}

	[Fact]
	public void LoadsPlayersByIDAndAPhoto ()
	{
		object[] players = null;
		// Unknown G:9 is left out and the requested order kept, so two players come back with G:2
		// second.
		GKPlayer.LoadPlayers (new object[] { "G:3", "G:9", "G:2" }, (p, error) => players = p);
		GKPlayer bob = (GKPlayer)players [1];
		Assert.Equal (("G:2", "Bo", "Bob", 2), (bob.playerID, bob.alias, bob.displayName, players.Length));
		UIImage photo = null;
		bob.LoadPhoto (GKPhotoSize.Small, (image, error) => photo = image);
		// The small size is stored as 0L; G:3 has no photo, so its LoadPhoto gives a null image.
		Assert.Equal (new object[] { "bob.png", 0L }, new[] { photo.ValueForKey ("photo"), photo.ValueForKey ("photoSize") });
		((GKPlayer)players [0]).LoadPhoto (GKPhotoSize.Normal, (image, error) => photo = image);
		Assert.Null (photo);
	}

	[Fact]
	public void GameKitXTSignsInAndReachesGameKit ()
	{
		Device.Stub_seed ("localPlayer", "{\"playerID\":\"G:7\"}");
		// Adding GameKitXT and running one frame runs its startup, which signs in with the
		// reseeded G:7, the player the score below is filed under.
		UnityEngine.GameObject host = new UnityEngine.GameObject ();
		host.AddComponent<GameKitXT> ();
		UnityEngine.Engine.Frame ();
		UnityEngine.Object.Destroy (host);
		// Each GameKitXT call shows in the device's stderr log under its native function name; the
		// banner line lists title, message and an empty third argument.
		string log = DeviceLog (() => {
			GameKitXT.ReportAchievement ("fuel", 50.0);
			GameKitXT.ReportScore ("xt_points", 300);
			GameKitXT.ShowBanner ("Run 50% out of fuel", "You should refuel on airbase");
		});
		Assert.Contains ("UP_GKAchievement_set_percentComplete(", log);
		Assert.Contains ("UP_GKNotificationBanner_showBannerWithTitle_message_completionHandler_(Run 50% out of fuel, You should refuel on airbase, )", log);
		Assert.Equal (50L, ((Dictionary<object, object>)GKLocalPlayer.LocalPlayer ().ValueForKey ("achievements")) ["fuel"]);
		GKScore score = (GKScore)Load (new GKLeaderboard { category = "xt_points" }) [0];
		Assert.Equal (("G:7", "300"), (score.playerID, score.formattedValue));
	}

	[Fact]
	public void WithoutAnAccountGameKitAnswersNotAuthenticated ()
	{
		Device.Stub_seed ("localPlayer", "null");
		GKLocalPlayer me = GKLocalPlayer.LocalPlayer ();
		UIViewController login = null;
		// Without an account, assigning the handler hands it a login view controller and leaves
		// the player unauthenticated.
		me.authenticateHandler = (vc, error) => login = vc;
		Assert.NotNull (login);
		Assert.False (me.authenticated);
		NSError failed = null;
		GKScore score = new GKScore ("none");
		score.ReportScore (error => failed = error);
		// Reporting a score then fails in GKErrorDomain with code 6.
		Assert.Equal (("GKErrorDomain", 6), (failed.Domain (), failed.Code ()));
		// scores starts as an empty array, so the null check shows LoadScores passed null along
		// with the same code 6.
		object[] scores = new object[0];
		new GKLeaderboard { category = "none" }.LoadScores ((s, error) => { scores = s; failed = error; });
		Assert.Null (scores);
		Assert.Equal (6, failed.Code ());
		Device.Stub_seed ("localPlayer", Account);
		// Seeding an account afterwards does not sign the player in by itself.
		Assert.False (me.authenticated);
	}
}
