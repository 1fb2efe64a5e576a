/*
 * Declares GameKit enumerations with explicit integer values. Members are not listed in value
 * order, so code should depend on the assigned numbers, not on declaration position.
 */
using System;
using TELREVIK.Core;

namespace TELREVIK.iOS.Native.GameKit {
	public enum GKGameCenterViewControllerState : int
	{
		/// <summary>
		/// The only negative member; it sits outside the range 0 to 2 used by the other states.
		/// </summary>
		Default = -1,
		Challenges = 2,
		Leaderboards = 0,
		Achievements = 1,
		
	}
	
	public enum GKLeaderboardPlayerScope : int
	{
		Global = 0,
		FriendsOnly = 1,
		
	}
	
	[Flags]
	public enum GKLeaderboardTimeScope : int
	{
		AllTime = 2,
		Today = 0,
		Week = 1,
		
	}
	
	public enum GKMatchSendDataMode : int
	{
		Unreliable = 1,
		Reliable = 0,
		
	}
	
	public enum GKPhotoSize : int
	{
		Normal = 1,
		Small = 0,
		
	}
	
	[Flags]
	public enum GKPlayerConnectionState : int
	{
		Unknown = 0,
		Connected = 1,
		Disconnected = 2,
		
	}
	
	public enum GKVoiceChatPlayerState : int
	{
		Speaking = 2,
		Disconnected = 1,
		Connecting = 4,
		Silent = 3,
		Connected = 0,
		
	}
}
