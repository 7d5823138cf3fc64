// Stand-in for the Play Games realtime service: a room of the local player and one opponent who
// sends back, as its own, every message sent to it.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public RealTimeClient RealTime { get; } = new RealTimeClient();
    }
}
