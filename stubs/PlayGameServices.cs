// Stand-in for the Play Game Services sign-in and leaderboard plug-in, which can't be had outside a
// phone build: it prints each call; authenticate signs in, submitScore names the board and the score.
using System;

public static class PlayGameServices {
	static bool signedIn;
	public static bool isSignedIn () { return signedIn; }
	public static void authenticate () { signedIn = true; Console.WriteLine("PlayGameServices.authenticate"); }
	public static void showLeaderboards () { Console.WriteLine("PlayGameServices.showLeaderboards"); }
	public static void submitScore (string leaderboardId, long score) { Console.WriteLine("PlayGameServices.submitScore " + leaderboardId + " " + score); }
}
