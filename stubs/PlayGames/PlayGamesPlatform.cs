// Stand-in for the Google Play Games plug-in: activating it makes the engine's Social stand-in the
// platform; its leaderboard UI prints what was reported.
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public static void Activate() { }
		public void ShowLeaderboardUI(string leaderboardId) => Social.ShowLeaderboardUI(leaderboardId);
	}
}
