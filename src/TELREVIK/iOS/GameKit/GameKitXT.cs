using UnityEngine;
using TELREVIK.iOS.Native.GameKit;

namespace TELREVIK.iOS.GameKit
{
	/// <summary>
	/// The game's short way to Game Center: reports and banners in one call each.
	/// </summary>
	public class GameKitXT : MonoBehaviour
	{
		/// <summary>
		/// Signs the local player in to Game Center as the game starts; with no account on the
		/// device, the player stays signed out.
		/// </summary>
		void Start()
		{
			GKLocalPlayer.LocalPlayer().authenticateHandler = (viewController, error) => {};
		}
		
		/// <summary>
		/// Reports the achievement's percent complete (0.0 - 100.0).
		/// </summary>
		public static void ReportAchievement(string achievementID, double percentComplete)
		{
			GKAchievement achievement = new GKAchievement(achievementID);
			achievement.percentComplete = percentComplete;
			achievement.ReportAchievement(null);
		}
		
		/// <summary>
		/// Reports a score to the leaderboard of that category.
		/// </summary>
		public static void ReportScore(string leaderboardID, long score)
		{
			GKScore leaderboardScore = new GKScore(leaderboardID);
			leaderboardScore.value = score;
			leaderboardScore.ReportScore(null);
		}
		
		public static void ShowBanner(string title, string message)
		{
			GKNotificationBanner.ShowBanner(title, message, null);
		}
	}
}
