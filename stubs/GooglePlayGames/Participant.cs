// Stand-in for the Play Games realtime service: a room of the local player and one opponent who
// sends back, as its own, every message sent to it.
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Participant
    {
        public string ParticipantId { get; internal set; }
    }
}
