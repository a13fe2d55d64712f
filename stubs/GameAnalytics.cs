// Stand-in for the GameAnalytics SDK, an analytics service: an event is written to the console
// and sent nowhere.
namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
		{
			System.Console.WriteLine("GameAnalytics: " + progressionStatus + " " + progression01);
		}
	}
}
