/*
 * Connects a native GameKit local-player listener to C# code. A subclass overrides any of the
 * empty virtual event methods. During initialization, each overridden method is passed to native
 * code through a write-only property, and the matching Objective-C selectors are reported as
 * implemented. When native code raises an event, the static callback paired with that handler
 * decodes the argument dictionary and runs the handler on the main thread. Object ids become
 * cached wrapper objects, serialized arrays become object[], and a flag becomes a bool. Every
 * native registration is keyed by this.Uuid, which ties each handler to this listener instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using TELREVIK.iOS.Native.Internals;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit
{
    public partial class GKLocalPlayerListener : _IosBaseDelegate
    {
        #region Static initialization

        /// <summary>
        /// The only effect is reading _GameKitInit._initialized. C# initializes a type before the
        /// first access to one of its static fields, so _GameKitInit is set up before this class is
        /// used. The early return has nothing after it to skip.
        /// </summary>
        static GKLocalPlayerListener()
        {
            if (!_GameKitInit._initialized) return;
        }

        #endregion
        
        #region Constructors

        /// <summary>
        /// Passes _newHelper and the native type name "UP_GKLocalPlayerListener" to the base
        /// constructor; this class keeps no other construction state of its own.
        /// </summary>
        public GKLocalPlayerListener() : base(_newHelper, "UP_GKLocalPlayerListener") { }

        #endregion
        
        #region Properties

        /// <summary>
        /// Each of these properties is write-only and does its work in the setter. A null value
        /// sends "" to native code for this.Uuid. Otherwise _CallbackCache._Add stores the handler
        /// together with its static decoding callback and this instance, and the string it returns
        /// goes to native code instead. Assigning a handler therefore means one native call and one
        /// cache entry per assignment.
        /// </summary>
        private Action<GKPlayer, object[]>	_player_didRequestMatchWithPlayers__handler {
            set {
                UP_GKLocalPlayerListener_set__player_didRequestMatchWithPlayers__handler(this.Uuid, value == null ? "" : _CallbackCache._Add(_set__player_didRequestMatchWithPlayers__handler_value_callback, value, this)); 
            }
        }

        /// <summary>
        /// Shares its delegate type with the exchange-request handler below, so the two are kept
        /// apart only by which native setter and which static callback each one uses.
        /// </summary>
        private Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch>	_player_receivedExchangeCancellation_forMatch__handler {
            set {
                UP_GKLocalPlayerListener_set__player_receivedExchangeCancellation_forMatch__handler(this.Uuid, value == null ? "" : _CallbackCache._Add(_set__player_receivedExchangeCancellation_forMatch__handler_value_callback, value, this)); 
            }
        }

        /// <summary>
        /// The handler takes four arguments, and the replies array comes second. Its static
        /// callback builds the arguments in that same order.
        /// </summary>
        private Action<GKPlayer, object[], GKTurnBasedExchange, GKTurnBasedMatch>	_player_receivedExchangeReplies_forCompletedExchange_forMatch__handler {
            set {
                UP_GKLocalPlayerListener_set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler(this.Uuid, value == null ? "" : _CallbackCache._Add(_set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_value_callback, value, this)); 
            }
        }

        private Action<GKPlayer, GKTurnBasedMatch>	_player_matchEnded__handler {
            set {
                UP_GKLocalPlayerListener_set__player_matchEnded__handler(this.Uuid, value == null ? "" : _CallbackCache._Add(_set__player_matchEnded__handler_value_callback, value, this)); 
            }
        }

        private Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch>	_player_receivedExchangeRequest_forMatch__handler {
            set {
                UP_GKLocalPlayerListener_set__player_receivedExchangeRequest_forMatch__handler(this.Uuid, value == null ? "" : _CallbackCache._Add(_set__player_receivedExchangeRequest_forMatch__handler_value_callback, value, this)); 
            }
        }

        /// <summary>
        /// The third argument is a bool flag that arrives untyped in the event dictionary and is
        /// converted in the matching static callback.
        /// </summary>
        private Action<GKPlayer, GKTurnBasedMatch, bool>	_player_receivedTurnEventForMatch_didBecomeActive__handler {
            set {
                UP_GKLocalPlayerListener_set__player_receivedTurnEventForMatch_didBecomeActive__handler(this.Uuid, value == null ? "" : _CallbackCache._Add(_set__player_receivedTurnEventForMatch_didBecomeActive__handler_value_callback, value, this)); 
            }
        }

        /// <summary>
        /// This handler and the wants-to-play handler below share Action&lt;GKPlayer,
        /// GKChallenge&gt;; swapping their native setters would silently route one event to the
        /// other method.
        /// </summary>
        private Action<GKPlayer, GKChallenge>	_player_didReceiveChallenge__handler {
            set {
                UP_GKLocalPlayerListener_set__player_didReceiveChallenge__handler(this.Uuid, value == null ? "" : _CallbackCache._Add(_set__player_didReceiveChallenge__handler_value_callback, value, this)); 
            }
        }

        private Action<GKPlayer, GKChallenge>	_player_wantsToPlayChallenge__handler {
            set {
                UP_GKLocalPlayerListener_set__player_wantsToPlayChallenge__handler(this.Uuid, value == null ? "" : _CallbackCache._Add(_set__player_wantsToPlayChallenge__handler_value_callback, value, this)); 
            }
        }

        /// <summary>
        /// Same delegate type as the issued-challenge handler that follows; the friendPlayer
        /// argument is a second GKPlayer built from its own dictionary key.
        /// </summary>
        private Action<GKPlayer, GKChallenge, GKPlayer>	_player_didCompleteChallenge_issuedByFriend__handler {
            set {
                UP_GKLocalPlayerListener_set__player_didCompleteChallenge_issuedByFriend__handler(this.Uuid, value == null ? "" : _CallbackCache._Add(_set__player_didCompleteChallenge_issuedByFriend__handler_value_callback, value, this)); 
            }
        }

        private Action<GKPlayer, GKChallenge, GKPlayer>	_player_issuedChallengeWasCompleted_byFriend__handler {
            set {
                UP_GKLocalPlayerListener_set__player_issuedChallengeWasCompleted_byFriend__handler(this.Uuid, value == null ? "" : _CallbackCache._Add(_set__player_issuedChallengeWasCompleted_byFriend__handler_value_callback, value, this)); 
            }
        }

        private Action<GKPlayer, GKInvite>	_player_didAcceptInvite__handler {
            set {
                UP_GKLocalPlayerListener_set__player_didAcceptInvite__handler(this.Uuid, value == null ? "" : _CallbackCache._Add(_set__player_didAcceptInvite__handler_value_callback, value, this)); 
            }
        }
        
        #endregion
        
        #region Delegate implementation

        /// <summary>
        /// Finds out which virtual event methods a subclass actually overrides and registers only
        /// those. Each overridden method is passed to native code as a handler, and its selector
        /// name is collected for a single optionals call at the end. Methods that are not
        /// overridden get no handler and no selector.
        /// </summary>
        protected override void _InitImplementedMethods()
        {
            // Runs the base registration before this class adds its own handlers and optional
            // selectors.
            base._InitImplementedMethods();
            
            // The comparison uses this exact class, not GetType(). Any override, at whatever depth
            // of subclassing, has a different declaring type and therefore counts as implemented.
            var thisType = typeof(GKLocalPlayerListener);
            var methodNames = new List<String>();
            
            // Creating a delegate from a virtual method on this instance binds it to the
            // most-derived override. Method.DeclaringType therefore names the class that supplied
            // the body. If only the empty default here exists, the type equals thisType and the
            // event is skipped.
            if (new Action<GKPlayer, object[]>(DidRequestMatchWithPlayers).Method.DeclaringType != thisType) {
                // The chained assignment stores the delegate in the _ref field and also passes it
                // to the property setter, which registers it with native code.
                _player_didRequestMatchWithPlayers__handler = _player_didRequestMatchWithPlayers__handler_ref = DidRequestMatchWithPlayers;
                // The string must be the exact Objective-C selector of the protocol method, colons
                // included. A different spelling registers a selector that native code will never
                // call.
                methodNames.Add("player:didRequestMatchWithPlayers:");
            }
            if (new Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch>(ReceivedExchangeCancellation).Method.DeclaringType != thisType) {
                _player_receivedExchangeCancellation_forMatch__handler = _player_receivedExchangeCancellation_forMatch__handler_ref = ReceivedExchangeCancellation;
                methodNames.Add("player:receivedExchangeCancellation:forMatch:");
            }
            if (new Action<GKPlayer, object[], GKTurnBasedExchange, GKTurnBasedMatch>(ReceivedExchangeReplies).Method.DeclaringType != thisType) {
                _player_receivedExchangeReplies_forCompletedExchange_forMatch__handler = _player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_ref = ReceivedExchangeReplies;
                methodNames.Add("player:receivedExchangeReplies:forCompletedExchange:forMatch:");
            }
            // Example: a subclass that overrides only Ended passes this check and no other.
            // methodNames ends up as ["player:matchEnded:"], so the count is 1 and one optionals
            // call is made.
            if (new Action<GKPlayer, GKTurnBasedMatch>(Ended).Method.DeclaringType != thisType) {
                _player_matchEnded__handler = _player_matchEnded__handler_ref = Ended;
                methodNames.Add("player:matchEnded:");
            }
            if (new Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch>(ReceivedExchangeRequest).Method.DeclaringType != thisType) {
                _player_receivedExchangeRequest_forMatch__handler = _player_receivedExchangeRequest_forMatch__handler_ref = ReceivedExchangeRequest;
                methodNames.Add("player:receivedExchangeRequest:forMatch:");
            }
            // The delegate type includes bool, so overrides must keep the (GKPlayer,
            // GKTurnBasedMatch, bool) signature to count as the same virtual method.
            if (new Action<GKPlayer, GKTurnBasedMatch, bool>(ReceivedTurnEvent).Method.DeclaringType != thisType) {
                _player_receivedTurnEventForMatch_didBecomeActive__handler = _player_receivedTurnEventForMatch_didBecomeActive__handler_ref = ReceivedTurnEvent;
                methodNames.Add("player:receivedTurnEventForMatch:didBecomeActive:");
            }
            if (new Action<GKPlayer, GKChallenge>(DidReceive).Method.DeclaringType != thisType) {
                _player_didReceiveChallenge__handler = _player_didReceiveChallenge__handler_ref = DidReceive;
                methodNames.Add("player:didReceiveChallenge:");
            }
            if (new Action<GKPlayer, GKChallenge>(WantsToPlay).Method.DeclaringType != thisType) {
                _player_wantsToPlayChallenge__handler = _player_wantsToPlayChallenge__handler_ref = WantsToPlay;
                methodNames.Add("player:wantsToPlayChallenge:");
            }
            if (new Action<GKPlayer, GKChallenge, GKPlayer>(DidComplete).Method.DeclaringType != thisType) {
                _player_didCompleteChallenge_issuedByFriend__handler = _player_didCompleteChallenge_issuedByFriend__handler_ref = DidComplete;
                methodNames.Add("player:didCompleteChallenge:issuedByFriend:");
            }
            if (new Action<GKPlayer, GKChallenge, GKPlayer>(IssuedChallengeWasCompleted).Method.DeclaringType != thisType) {
                _player_issuedChallengeWasCompleted_byFriend__handler = _player_issuedChallengeWasCompleted_byFriend__handler_ref = IssuedChallengeWasCompleted;
                methodNames.Add("player:issuedChallengeWasCompleted:byFriend:");
            }
            // Last of the eleven checks. Their order only sets the order of names in the
            // serialized list, since each check is independent of the others.
            if (new Action<GKPlayer, GKInvite>(DidAccept).Method.DeclaringType != thisType) {
                _player_didAcceptInvite__handler = _player_didAcceptInvite__handler_ref = DidAccept;
                methodNames.Add("player:didAcceptInvite:");
            }
            
            // When nothing is overridden the count is 0 and no native call is made. Otherwise the
            // list is serialized once and sent with this.Uuid in a single call.
            if (methodNames.Count > 0)
                UP_ProtocolBase_add_optionals(this.Uuid, _Serializer._Serialize(methodNames));
        }
        
        /// <summary>
        /// Override method
        /// </summary>
        public virtual void DidRequestMatchWithPlayers(GKPlayer player, object[] playerIDsToInvite) {}
        /// <summary>
        /// Override method
        /// </summary>
        public virtual void ReceivedExchangeCancellation(GKPlayer player, GKTurnBasedExchange exchange, GKTurnBasedMatch match) {}
        /// <summary>
        /// Override method
        /// </summary>
        public virtual void ReceivedExchangeReplies(GKPlayer player, object[] replies, GKTurnBasedExchange exchange, GKTurnBasedMatch match) {}
        /// <summary>
        /// Override method
        /// </summary>
        public virtual void Ended(GKPlayer player, GKTurnBasedMatch match) {}
        /// <summary>
        /// Override method
        /// </summary>
        public virtual void ReceivedExchangeRequest(GKPlayer player, GKTurnBasedExchange exchange, GKTurnBasedMatch match) {}
        /// <summary>
        /// Override method
        /// </summary>
        public virtual void ReceivedTurnEvent(GKPlayer player, GKTurnBasedMatch match, bool didBecomeActive) {}
        /// <summary>
        /// Override method
        /// </summary>
        public virtual void DidReceive(GKPlayer player, GKChallenge challenge) {}
        /// <summary>
        /// Override method
        /// </summary>
        public virtual void WantsToPlay(GKPlayer player, GKChallenge challenge) {}
        /// <summary>
        /// Override method
        /// </summary>
        public virtual void DidComplete(GKPlayer player, GKChallenge challenge, GKPlayer friendPlayer) {}
        /// <summary>
        /// Override method
        /// </summary>
        public virtual void IssuedChallengeWasCompleted(GKPlayer player, GKChallenge challenge, GKPlayer friendPlayer) {}
        /// <summary>
        /// Override method
        /// </summary>
        public virtual void DidAccept(GKPlayer player, GKInvite invite) {}
        
        #endregion
        
        #region Extern methods

        /// <summary>
        /// "__Internal" binds these functions to native code linked into the iOS app itself. Every
        /// setter takes the object Uuid and either a callback-cache key or "" to clear the handler.
        /// </summary>
        [DllImport("__Internal")] protected static extern void UP_GKLocalPlayerListener_set__player_didRequestMatchWithPlayers__handler(string objUuid, string value);
        [DllImport("__Internal")] protected static extern void UP_GKLocalPlayerListener_set__player_receivedExchangeCancellation_forMatch__handler(string objUuid, string value);
        [DllImport("__Internal")] protected static extern void UP_GKLocalPlayerListener_set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler(string objUuid, string value);
        [DllImport("__Internal")] protected static extern void UP_GKLocalPlayerListener_set__player_matchEnded__handler(string objUuid, string value);
        [DllImport("__Internal")] protected static extern void UP_GKLocalPlayerListener_set__player_receivedExchangeRequest_forMatch__handler(string objUuid, string value);
        [DllImport("__Internal")] protected static extern void UP_GKLocalPlayerListener_set__player_receivedTurnEventForMatch_didBecomeActive__handler(string objUuid, string value);
        [DllImport("__Internal")] protected static extern void UP_GKLocalPlayerListener_set__player_didReceiveChallenge__handler(string objUuid, string value);
        [DllImport("__Internal")] protected static extern void UP_GKLocalPlayerListener_set__player_wantsToPlayChallenge__handler(string objUuid, string value);
        [DllImport("__Internal")] protected static extern void UP_GKLocalPlayerListener_set__player_didCompleteChallenge_issuedByFriend__handler(string objUuid, string value);
        [DllImport("__Internal")] protected static extern void UP_GKLocalPlayerListener_set__player_issuedChallengeWasCompleted_byFriend__handler(string objUuid, string value);
        [DllImport("__Internal")] protected static extern void UP_GKLocalPlayerListener_set__player_didAcceptInvite__handler(string objUuid, string value);
        
        #endregion
        
        #region Callback setters
        
        /// <summary>
        /// Static decoder paired with a handler by the matching setter. It receives that handler
        /// back as _callbackGeneric, along with the event arguments keyed by parameter name. All of
        /// the decoders below follow this same shape.
        /// </summary>
        private static object _set__player_didRequestMatchWithPlayers__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            // Casting, argument decoding and the handler call all happen inside the queued action.
            // A key missing from args therefore throws KeyNotFoundException on the main thread,
            // not in this method.
            CoreXT.RunOnMainThread(() => {
                var _callback = _callbackGeneric as Action<GKPlayer, object[]>;
                // Native objects arrive as id strings. _ObjectCache._Create turns each one into a
                // wrapper of the requested type, and "as" yields null if the result is not a
                // GKPlayer.
                var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as String) as GKPlayer;
                // Arrays arrive serialized. If the deserialized value is not an object[], "as"
                // leaves the argument null rather than throwing.
                var _playerIDsToInvite = _Serializer._Deserialize(args["playerIDsToInvite"]) as object[];
                _callback(_player, _playerIDsToInvite);
            });
            // Returns null without waiting for the handler to run or produce anything.
            return null;
        }
        private static object _set__player_receivedExchangeCancellation_forMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            CoreXT.RunOnMainThread(() => {
                var _callback = _callbackGeneric as Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch>;
                var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as String) as GKPlayer;
                var _exchange = _ObjectCache._Create(typeof(GKTurnBasedExchange), args["exchange"] as String) as GKTurnBasedExchange;
                var _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as String) as GKTurnBasedMatch;
                _callback(_player, _exchange, _match);
            });
            return null;
        }
        /// <summary>
        /// Decodes player, replies, exchange and match in the order the four-argument handler
        /// expects.
        /// </summary>
        private static object _set__player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            CoreXT.RunOnMainThread(() => {
                var _callback = _callbackGeneric as Action<GKPlayer, object[], GKTurnBasedExchange, GKTurnBasedMatch>;
                var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as String) as GKPlayer;
                var _replies = _Serializer._Deserialize(args["replies"]) as object[];
                var _exchange = _ObjectCache._Create(typeof(GKTurnBasedExchange), args["exchange"] as String) as GKTurnBasedExchange;
                var _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as String) as GKTurnBasedMatch;
                _callback(_player, _replies, _exchange, _match);
            });
            return null;
        }
        private static object _set__player_matchEnded__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            CoreXT.RunOnMainThread(() => {
                var _callback = _callbackGeneric as Action<GKPlayer, GKTurnBasedMatch>;
                var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as String) as GKPlayer;
                var _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as String) as GKTurnBasedMatch;
                _callback(_player, _match);
            });
            return null;
        }
        private static object _set__player_receivedExchangeRequest_forMatch__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            CoreXT.RunOnMainThread(() => {
                var _callback = _callbackGeneric as Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch>;
                var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as String) as GKPlayer;
                var _exchange = _ObjectCache._Create(typeof(GKTurnBasedExchange), args["exchange"] as String) as GKTurnBasedExchange;
                var _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as String) as GKTurnBasedMatch;
                _callback(_player, _exchange, _match);
            });
            return null;
        }
        private static object _set__player_receivedTurnEventForMatch_didBecomeActive__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            CoreXT.RunOnMainThread(() => {
                var _callback = _callbackGeneric as Action<GKPlayer, GKTurnBasedMatch, bool>;
                var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as String) as GKPlayer;
                var _match = _ObjectCache._Create(typeof(GKTurnBasedMatch), args["match"] as String) as GKTurnBasedMatch;
                // Convert.ChangeType accepts any IConvertible value. For example, a bool true
                // stays true, a number 0 becomes false, and the string "True" becomes true. The
                // unboxing cast then yields the plain bool passed to the handler.
                var _didBecomeActive = (bool) Convert.ChangeType(args["didBecomeActive"], typeof(bool));
                _callback(_player, _match, _didBecomeActive);
            });
            return null;
        }
        private static object _set__player_didReceiveChallenge__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            CoreXT.RunOnMainThread(() => {
                var _callback = _callbackGeneric as Action<GKPlayer, GKChallenge>;
                var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as String) as GKPlayer;
                var _challenge = _ObjectCache._Create(typeof(GKChallenge), args["challenge"] as String) as GKChallenge;
                _callback(_player, _challenge);
            });
            return null;
        }
        private static object _set__player_wantsToPlayChallenge__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            CoreXT.RunOnMainThread(() => {
                var _callback = _callbackGeneric as Action<GKPlayer, GKChallenge>;
                var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as String) as GKPlayer;
                var _challenge = _ObjectCache._Create(typeof(GKChallenge), args["challenge"] as String) as GKChallenge;
                _callback(_player, _challenge);
            });
            return null;
        }
        private static object _set__player_didCompleteChallenge_issuedByFriend__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            CoreXT.RunOnMainThread(() => {
                var _callback = _callbackGeneric as Action<GKPlayer, GKChallenge, GKPlayer>;
                var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as String) as GKPlayer;
                var _challenge = _ObjectCache._Create(typeof(GKChallenge), args["challenge"] as String) as GKChallenge;
                // friendPlayer is built the same way as player, through GKPlayer and the cache,
                // but from its own key.
                var _friendPlayer = _ObjectCache._Create(typeof(GKPlayer), args["friendPlayer"] as String) as GKPlayer;
                _callback(_player, _challenge, _friendPlayer);
            });
            return null;
        }
        private static object _set__player_issuedChallengeWasCompleted_byFriend__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            CoreXT.RunOnMainThread(() => {
                var _callback = _callbackGeneric as Action<GKPlayer, GKChallenge, GKPlayer>;
                var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as String) as GKPlayer;
                var _challenge = _ObjectCache._Create(typeof(GKChallenge), args["challenge"] as String) as GKChallenge;
                // Same decoding as the did-complete callback above; the two differ only in which
                // handler delegate was registered with them.
                var _friendPlayer = _ObjectCache._Create(typeof(GKPlayer), args["friendPlayer"] as String) as GKPlayer;
                _callback(_player, _challenge, _friendPlayer);
            });
            return null;
        }
        /// <summary>
        /// Last decoder. The invite id is turned into a GKInvite wrapper alongside the player
        /// before the handler runs.
        /// </summary>
        private static object _set__player_didAcceptInvite__handler_value_callback(Delegate _callbackGeneric, Dictionary<string, object> args) {
            CoreXT.RunOnMainThread(() => {
                var _callback = _callbackGeneric as Action<GKPlayer, GKInvite>;
                var _player = _ObjectCache._Create(typeof(GKPlayer), args["player"] as String) as GKPlayer;
                var _invite = _ObjectCache._Create(typeof(GKInvite), args["invite"] as String) as GKInvite;
                _callback(_player, _invite);
            });
            return null;
        }
        
        #endregion
    }
}
