/* Stands in for the iOS device's GameKit framework (Game Center).
 * Game Center data that only the device holds comes from a test's Stub_seed(kind, json):
 *   "localPlayer"  {"playerID":"G:1","alias":"Ace","displayName":"Ann","friends":["G:2"],"photo":any}
 *                  the account signed in on the device (absent or null: none);
 *   "players"      [{"playerID":"G:2","alias":..,"displayName":..,"photo":any}] other players, online;
 *   "scores"       [{"category":"c","playerID":"G:2","value":10,"date":<s since 1970>}] on Game Center;
 *   "leaderboards" {"<category>":"<title>"}.
 * Scores and achievements reported from here are kept as Game Center keeps them. Events from
 * outside (peers, invites, turns, the player closing a screen) come from Stub_fire on the delegate,
 * listener or object that holds the handler ("inviteHandler", "authenticateHandler" and
 * "playerStateUpdateHandler" for the block properties). */
#include <stdio.h>
#include <math.h>
#include <time.h>
#include "stub.h"

static cJSON *account(void)
{
	cJSON *a = seed_get("localPlayer");
	return cJSON_IsObject(a) ? a : NULL;
}

static const char *me(void) { return obj_single("GKLocalPlayer"); }
static int signed_in(void) { return account() && obj_num(me(), "authenticated", 0); }

static int same(const char *a, const char *b) { return a == b || (a && b && !strcmp(a, b)); }

/* Copies the members of a seeded object to the values of an object. */
static void copy_fields(const char *h, const cJSON *from)
{
	cJSON *item;
	cJSON_ArrayForEach(item, from)
		obj_set(h, item->string, cJSON_Duplicate(item, 1));
}

/* Calls a completion with {name: value, "error": ...}. GameKit serves only a signed-in player:
 * otherwise the error is GKErrorNotAuthenticated (6). code is another GKErrorDomain code, or 0. */
static void complete(const char *key, const char *name, cJSON *value, int code)
{
	if (!signed_in())
		code = 6;
	cJSON *args = cJSON_CreateObject();
	if (name)
		cJSON_AddItemToObject(args, name, value && !code ? value : cJSON_CreateNull());
	if (value && (code || !name))
		cJSON_Delete(value);
	if (code)
		cJSON_AddStringToObject(args, "error", error_new("GKErrorDomain", code, code == 6
			? "The requested operation could not be completed because local player has not been authenticated."
			: "The requested operation could not be completed because the match request is invalid."));
	else
		cJSON_AddNullToObject(args, "error");
	cb_call_void(key, args);
}

int UP_GameKitXT_init(void) { LOG(""); return 1; }

/* ---- GKLocalPlayer, GKPlayer ---- */

/* Signs in the device's account: the local player takes its ID, names, friends and photo. */
static int sign_in(const char *h)
{
	copy_fields(h, account());
	obj_set_num(h, "authenticated", account() != NULL);
	return account() != NULL;
}

char *UP_GKLocalPlayer_localPlayer(void) { LOG(""); return ret_str(me()); }
int UP_GKLocalPlayer_get_authenticated(const char *h) { LOG("%s", h); return signed_in(); }

/* With no account on the device, the handler gets the sign-in screen to present. */
void UP_GKLocalPlayer_set_authenticateHandler(const char *h, const char *key)
{
	LOG("%s, %s", h, key);
	handler_set(h, "authenticateHandler", key);
	cJSON *args = cJSON_CreateObject();
	cJSON_AddItemToObject(args, "viewController", sign_in(h) ? cJSON_CreateNull() : cJSON_CreateString(obj_new("UIViewController")));
	cJSON_AddNullToObject(args, "error");
	cb_call_void(key, args);
}

void UP_GKLocalPlayer_authenticateWithCompletionHandler_(const char *h, const char *key)
{
	LOG("%s, %s", h, key);
	sign_in(h);
	complete(key, NULL, NULL, 0);
}

void UP_GKLocalPlayer_loadFriendsWithCompletionHandler_(const char *h, const char *key)
{
	LOG("%s, %s", h, key);
	cJSON *friends = obj_get(h, "friends");
	complete(key, "friendIDs", friends ? cJSON_Duplicate(friends, 1) : cJSON_CreateArray(), 0);
}

void UP_GKLocalPlayer_registerListener_(const char *h, const char *listener)
{
	LOG("%s, %s", h, listener);
	obj_set_str(h, "listener", listener);
}

GET_STR(GKPlayer, alias)
GET_STR(GKPlayer, displayName)
GET_STR(GKPlayer, playerID)

/* The one object of a player known to Game Center, or NULL for an unknown ID. */
static const char *player(const char *id)
{
	const char *h;
	if (account() && same(id, json_str(account(), "playerID")))
		return me();
	for (int i = 0; (h = obj_nth("GKPlayer", i)) != NULL; i++)
		if (same(obj_str(h, "playerID"), id))
			return h;
	cJSON *p;
	cJSON_ArrayForEach(p, seed_get("players"))
		if (id && same(json_str(p, "playerID"), id)) {
			h = obj_new("GKPlayer");
			copy_fields(h, p);
			return h;
		}
	return NULL;
}

void UP_GKPlayer_loadPlayersForIdentifiers_withCompletionHandler_(const char *idsJson, const char *key)
{
	LOG("%s, %s", idsJson, key);
	cJSON *ids = parse(idsJson), *players = cJSON_CreateArray(), *id;
	cJSON_ArrayForEach(id, ids) {
		const char *p = cJSON_IsString(id) ? player(id->valuestring) : NULL;
		if (p)
			cJSON_AddItemToArray(players, ref_json(p));
	}
	cJSON_Delete(ids);
	complete(key, "players", players, 0);
}

/* A player without a photo gives nil; size is GKPhotoSize (0 small, 1 normal). */
void UP_GKPlayer_loadPhotoForSize_withCompletionHandler_(const char *h, int size, const char *key)
{
	LOG("%s, %d, %s", h, size, key);
	cJSON *photo = obj_get(h, "photo"), *image = NULL;
	if (photo) {
		const char *img = obj_new("UIImage");
		obj_set(img, "photo", cJSON_Duplicate(photo, 1));
		obj_set_num(img, "photoSize", size);
		image = cJSON_CreateString(img);
	}
	complete(key, "photo", image, 0);
}

/* ---- GKNotificationBanner: shown, then the completion once it is gone ---- */

void UP_GKNotificationBanner_showBannerWithTitle_message_completionHandler_(const char *title, const char *message, const char *key)
{
	LOG("%s, %s, %s", title, message, key);
	cb_call_void(key, cJSON_CreateObject());
}

/* ---- GKAchievement: Game Center keeps the highest percent reported ---- */

char *UP_GKAchievement_alloc_initWithIdentifier_(const char *cls, const char *identifier)
{
	LOG("%s, %s", cls, identifier);
	const char *h = obj_new(cls);
	obj_set_str(h, "identifier", identifier);
	return ret_str(h);
}

SET_NUM(GKAchievement, double, percentComplete)

void UP_GKAchievement_reportAchievementWithCompletionHandler_(const char *h, const char *key)
{
	LOG("%s, %s", h, key);
	const char *id = obj_str(h, "identifier");
	if (signed_in() && id) {
		if (obj_get(me(), "achievements") == NULL)
			obj_set(me(), "achievements", cJSON_CreateObject());
		cJSON *all = obj_get(me(), "achievements"), *old = cJSON_GetObjectItemCaseSensitive(all, id);
		double pct = obj_num(h, "percentComplete", 0);
		if (old == NULL)
			cJSON_AddNumberToObject(all, id, pct);
		else if (pct > old->valuedouble)
			cJSON_SetNumberValue(old, pct);
	}
	complete(key, NULL, NULL, 0);
}

/* ---- GKScore, GKLeaderboard ---- */

char *UP_GKScore_alloc_initWithCategory_(const char *cls, const char *category)
{
	LOG("%s, %s", cls, category);
	const char *h = obj_new(cls);
	obj_set_str(h, "category", category);
	obj_set_num(h, "date", (double)time(NULL));
	return ret_str(h);
}

SET_NUM(GKScore, int64_t, value)
GET_NUM(GKScore, double, date)
GET_STR(GKScore, playerID)
GET_NUM(GKScore, int, rank)

char *UP_GKScore_get_formattedValue(const char *h)
{
	LOG("%s", h);
	char out[32];
	snprintf(out, sizeof out, "%.0f", obj_num(h, "value", 0));
	return strdup(out);
}

void UP_GKScore_reportScoreWithCompletionHandler_(const char *h, const char *key)
{
	LOG("%s, %s", h, key);
	if (signed_in()) {
		obj_set_str(h, "playerID", obj_str(me(), "playerID"));
		obj_set_num(h, "reported", 1);
	}
	complete(key, NULL, NULL, 0);
}

SET_STR(GKLeaderboard, category)
SET_NUM(GKLeaderboard, int, playerScope)
SET_NUM(GKLeaderboard, int, timeScope)
GET_STR(GKLeaderboard, title)

void UP_GKLeaderboard_set_range(const char *h, const char *range)
{
	LOG("%s, %s", h, range);
	obj_set(h, "range", parse(range));
}

static int by_value(const void *a, const void *b)
{
	double d = json_num(*(cJSON *const *)b, "value", 0) - json_num(*(cJSON *const *)a, "value", 0);
	return (d > 0) - (d < 0);
}

/* The best score of each player in the category, time scope (0 today, 1 week, 2 all time) and
 * player scope (0 global, 1 the local player and friends), ranked, within range (ranks from 1). */
void UP_GKLeaderboard_loadScoresWithCompletionHandler_(const char *h, const char *key)
{
	LOG("%s, %s", h, key);
	cJSON *all = cJSON_Duplicate(seed_get("scores"), 1), *s, *picked[512], *scores = cJSON_CreateArray();
	if (!cJSON_IsArray(all)) {
		cJSON_Delete(all);
		all = cJSON_CreateArray();
	}
	const char *r, *cat = obj_str(h, "category");
	for (int i = 0; (r = obj_nth("GKScore", i)) != NULL; i++)
		if (obj_num(r, "reported", 0)) {
			cJSON_AddItemToArray(all, s = cJSON_CreateObject());
			cJSON_AddItemToObject(s, "category", cJSON_CreateString(obj_str(r, "category") ? obj_str(r, "category") : ""));
			cJSON_AddStringToObject(s, "playerID", obj_str(r, "playerID"));
			cJSON_AddNumberToObject(s, "value", obj_num(r, "value", 0));
			cJSON_AddNumberToObject(s, "date", obj_num(r, "date", 0));
		}
	double now = (double)time(NULL), scope = obj_num(h, "timeScope", 2);
	double since = scope == 0 ? now - 86400 : scope == 1 ? now - 7 * 86400 : -INFINITY;
	int n = 0;
	cJSON_ArrayForEach(s, all) {
		const char *p = json_str(s, "playerID");
		int mine = p && same(p, obj_str(me(), "playerID")), friend = 0;
		cJSON *f;
		cJSON_ArrayForEach(f, obj_get(me(), "friends"))
			friend |= cJSON_IsString(f) && same(f->valuestring, p);
		if (same(json_str(s, "category"), cat ? cat : "") && json_num(s, "date", now) >= since && n < 512
			&& (obj_num(h, "playerScope", 0) == 0 || mine || friend))
			picked[n++] = s;
	}
	qsort(picked, n, sizeof *picked, by_value);
	cJSON *range = obj_get(h, "range");
	int first = (int)json_num(range, "location", 1), length = (int)json_num(range, "length", 25), rank = 0;
	for (int i = 0; i < n; i++) {
		int seen = 0;
		for (int j = 0; j < i; j++)
			seen |= same(json_str(picked[j], "playerID"), json_str(picked[i], "playerID"));
		if (seen || ++rank < first || rank >= first + length)
			continue;
		const char *g = obj_new("GKScore");
		copy_fields(g, picked[i]);
		obj_set_num(g, "rank", rank);
		cJSON_AddItemToArray(scores, ref_json(g));
	}
	cJSON_Delete(all);
	obj_set_str(h, "title", json_str(seed_get("leaderboards"), cat ? cat : ""));
	complete(key, "scores", scores, 0);
}

/* ---- The Game Center, leaderboard and achievement view controllers ---- */

SET_STR(GKGameCenterViewController, gameCenterDelegate)
SET_STR(GKGameCenterViewController, leaderboardCategory)
SET_NUM(GKGameCenterViewController, int, leaderboardTimeScope)
SET_NUM(GKGameCenterViewController, int, viewState)
HANDLER(GKGameCenterControllerDelegate, gameCenterViewControllerDidFinish_)
SET_STR(GKLeaderboardViewController, category)
SET_STR(GKLeaderboardViewController, leaderboardDelegate)
SET_NUM(GKLeaderboardViewController, int, timeScope)
HANDLER(GKLeaderboardViewControllerDelegate, leaderboardViewControllerDidFinish_)
SET_STR(GKAchievementViewController, achievementDelegate)
HANDLER(GKAchievementViewControllerDelegate, achievementViewControllerDidFinish_)

/* ---- Matchmaking ---- */

SET_NUM(GKMatchRequest, uint32_t, maxPlayers)
SET_NUM(GKMatchRequest, uint32_t, minPlayers)
SET_NUM(GKMatchRequest, uint32_t, playerAttributes)
SET_NUM(GKMatchRequest, uint32_t, playerGroup)

void UP_GKMatchRequest_set_playersToInvite(const char *h, const char *ids)
{
	LOG("%s, %s", h, ids);
	obj_set(h, "playersToInvite", parse(ids));
}

char *UP_GKMatchmaker_sharedMatchmaker(void) { LOG(""); return ret_str(obj_single("GKMatchmaker")); }

void UP_GKMatchmaker_set_inviteHandler(const char *h, const char *key)
{
	LOG("%s, %s", h, key);
	handler_set(h, "inviteHandler", key);
}

/* A request for 2 to 4 players (the defaults) is matched with the invited players, or else with
 * the players online, up to maxPlayers with the local player; min > max or min < 2 is invalid. */
void UP_GKMatchmaker_findMatchForRequest_withCompletionHandler_(const char *h, const char *request, const char *key)
{
	LOG("%s, %s, %s", h, request, key);
	int min = (int)obj_num(request, "minPlayers", 2), max = (int)obj_num(request, "maxPlayers", 4);
	cJSON *ids = cJSON_Duplicate(obj_get(request, "playersToInvite"), 1), *p;
	if (cJSON_GetArraySize(ids) == 0) {
		cJSON_Delete(ids);
		ids = cJSON_CreateArray();
		cJSON_ArrayForEach(p, seed_get("players"))
			cJSON_AddItemToArray(ids, cJSON_CreateString(json_str(p, "playerID") ? json_str(p, "playerID") : ""));
	}
	while (cJSON_GetArraySize(ids) > max - 1 && cJSON_GetArraySize(ids) > 0)
		cJSON_DeleteItemFromArray(ids, cJSON_GetArraySize(ids) - 1);
	cJSON *match = NULL;
	if (signed_in() && min >= 2 && min <= max) {
		const char *m = obj_new("GKMatch");
		obj_set(m, "playerIDs", ids);
		match = cJSON_CreateString(m);
	} else {
		cJSON_Delete(ids);
	}
	complete(key, "match", match, match ? 0 : 13);
}

static char *matchmaker_new(const char *cls, const char *key, const char *value)
{
	const char *h = obj_new(cls);
	obj_set_str(h, key, value);
	return ret_str(h);
}

char *UP_GKMatchmakerViewController_alloc_initWithInvite_(const char *cls, const char *invite)
{
	LOG("%s, %s", cls, invite);
	return matchmaker_new(cls, "invite", invite);
}

char *UP_GKMatchmakerViewController_alloc_initWithMatchRequest_(const char *cls, const char *request)
{
	LOG("%s, %s", cls, request);
	return matchmaker_new(cls, "matchRequest", request);
}

SET_STR(GKMatchmakerViewController, matchmakerDelegate)
HANDLER(GKMatchmakerViewControllerDelegate, matchmakerViewController_didFailWithError_)
HANDLER(GKMatchmakerViewControllerDelegate, matchmakerViewController_didFindMatch_)
HANDLER(GKMatchmakerViewControllerDelegate, matchmakerViewController_didFindPlayers_)
HANDLER(GKMatchmakerViewControllerDelegate, matchmakerViewController_didReceiveAcceptFromHostedPlayer_)
HANDLER(GKMatchmakerViewControllerDelegate, matchmakerViewControllerWasCancelled_)

GET_STR(GKInvite, inviter)
GET_NUM(GKInvite, uint32_t, playerAttributes)
GET_NUM(GKInvite, uint32_t, playerGroup)

/* ---- GKMatch, GKVoiceChat ---- */

SET_STR(GKMatch, delegate)
HANDLER(GKMatchDelegate, match_didFailWithError_)
HANDLER(GKMatchDelegate, match_didReceiveData_fromPlayer_)
HANDLER(GKMatchDelegate, match_player_didChangeState_)
HANDLER(GKMatchDelegate, match_shouldReinvitePlayer_)

char *UP_GKMatch_get_playerIDs(const char *h)
{
	LOG("%s", h);
	cJSON *ids = obj_get(h, "playerIDs");
	return ret_json(ids ? cJSON_Duplicate(ids, 1) : cJSON_CreateArray());
}

/* The local player leaves the match: no other player is connected to it any more. */
void UP_GKMatch_disconnect(const char *h)
{
	LOG("%s", h);
	obj_set(h, "playerIDs", cJSON_CreateArray());
}

/* The data goes to the other players; with none connected, nothing is sent. */
int UP_GKMatch_sendDataToAllPlayers_withDataMode_error_(const char *h, const char *data, int mode, const char *error)
{
	LOG("%s, %s, %d, %s", h, data, mode, error);
	return obj_exists(data) && cJSON_GetArraySize(obj_get(h, "playerIDs")) > 0;
}

/* One voice chat per name in a match. */
char *UP_GKMatch_voiceChatWithName_(const char *h, const char *name)
{
	LOG("%s, %s", h, name);
	char k[256];
	snprintf(k, sizeof k, "voiceChat:%s", name ? name : "");
	if (obj_str(h, k) == NULL) {
		const char *v = obj_new("GKVoiceChat");
		obj_set_str(v, "name", name);
		obj_set_str(v, "match", h);
		obj_set_str(h, k, v);
	}
	return ret_str(obj_str(h, k));
}

SET_NUM(GKVoiceChat, int, active)

void UP_GKVoiceChat_set_playerStateUpdateHandler(const char *h, const char *key)
{
	LOG("%s, %s", h, key);
	handler_set(h, "playerStateUpdateHandler", key);
}

/* Starting connects the match's players to the chat: each is reported Connected (0). */
void UP_GKVoiceChat_start(const char *h)
{
	LOG("%s", h);
	obj_set_num(h, "started", 1);
	cJSON *id;
	cJSON_ArrayForEach(id, obj_get(obj_str(h, "match"), "playerIDs")) {
		cJSON *args = cJSON_CreateObject();
		cJSON_AddItemToObject(args, "playerID", cJSON_Duplicate(id, 1));
		cJSON_AddNumberToObject(args, "state", 0);
		handler_call_void(h, "playerStateUpdateHandler", args);
	}
}

void UP_GKVoiceChat_stop(const char *h)
{
	LOG("%s", h);
	obj_set_num(h, "started", 0);
}

/* ---- Turn-based matches and the local player's listener ---- */

GET_STR(GKTurnBasedMatch, matchID)
GET_STR(GKTurnBasedParticipant, playerID)

char *UP_GKTurnBasedMatch_get_currentParticipant(const char *h)
{
	LOG("%s", h);
	return ret_str(ref_handle(obj_get(h, "currentParticipant")));
}

char *UP_GKTurnBasedMatch_get_participants(const char *h)
{
	LOG("%s", h);
	cJSON *all = cJSON_CreateArray(), *p;
	cJSON_ArrayForEach(p, obj_get(h, "participants"))
		cJSON_AddItemToArray(all, ref_json(ref_handle(p)));
	return ret_json(all);
}

HANDLER(GKLocalPlayerListener, player_didRequestMatchWithPlayers_)
HANDLER(GKLocalPlayerListener, player_receivedExchangeCancellation_forMatch_)
HANDLER(GKLocalPlayerListener, player_receivedExchangeReplies_forCompletedExchange_forMatch_)
HANDLER(GKLocalPlayerListener, player_matchEnded_)
HANDLER(GKLocalPlayerListener, player_receivedExchangeRequest_forMatch_)
HANDLER(GKLocalPlayerListener, player_receivedTurnEventForMatch_didBecomeActive_)
HANDLER(GKLocalPlayerListener, player_didReceiveChallenge_)
HANDLER(GKLocalPlayerListener, player_wantsToPlayChallenge_)
HANDLER(GKLocalPlayerListener, player_didCompleteChallenge_issuedByFriend_)
HANDLER(GKLocalPlayerListener, player_issuedChallengeWasCompleted_byFriend_)
HANDLER(GKLocalPlayerListener, player_didAcceptInvite_)
