/*
 * Adds private fields to the local-player listener for match-request, turn-based match and
 * exchange, challenge and invite callbacks. Each field's type mirrors that callback's arguments,
 * with the receiving player first.
 */
using System;

namespace TELREVIK.iOS.Native.GameKit
{
    public partial class GKLocalPlayerListener
    {
        // Each keeps the delegate registered with the native side referenced by this listener.
        private Action<GKPlayer, object[]> _player_didRequestMatchWithPlayers__handler_ref;
        private Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch> _player_receivedExchangeCancellation_forMatch__handler_ref;
        /// <summary>
        /// The replies arrive as an untyped object array, between the player and the exchange.
        /// </summary>
        private Action<GKPlayer, object[], GKTurnBasedExchange, GKTurnBasedMatch> _player_receivedExchangeReplies_forCompletedExchange_forMatch__handler_ref;
        private Action<GKPlayer, GKTurnBasedMatch> _player_matchEnded__handler_ref;
        private Action<GKPlayer, GKTurnBasedExchange, GKTurnBasedMatch> _player_receivedExchangeRequest_forMatch__handler_ref;
        /// <summary>
        /// The trailing bool is the didBecomeActive flag of the turn event.
        /// </summary>
        private Action<GKPlayer, GKTurnBasedMatch, bool> _player_receivedTurnEventForMatch_didBecomeActive__handler_ref;
        private Action<GKPlayer, GKChallenge> _player_didReceiveChallenge__handler_ref;
        private Action<GKPlayer, GKChallenge> _player_wantsToPlayChallenge__handler_ref;
        /// <summary>
        /// Shares its signature with the field below; the last GKPlayer is the friend.
        /// </summary>
        private Action<GKPlayer, GKChallenge, GKPlayer> _player_didCompleteChallenge_issuedByFriend__handler_ref;
        private Action<GKPlayer, GKChallenge, GKPlayer> _player_issuedChallengeWasCompleted_byFriend__handler_ref;
        private Action<GKPlayer, GKInvite> _player_didAcceptInvite__handler_ref;
    }
}
