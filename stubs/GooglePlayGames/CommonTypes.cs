// Stand-in for the Play Games realtime service: a room of the local player and one opponent who
// sends back, as its own, every message sent to it.
namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes
    {
        Success = 0
    }
}
