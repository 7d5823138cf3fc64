// Stand-in for the Play Games realtime service: a room of the local player and one opponent who
// sends back, as its own, every message sent to it.
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames
{
    public class RealTimeClient
    {
        readonly Participant self = new Participant { ParticipantId = "p_1" };
        readonly Participant opponent = new Participant { ParticipantId = "p_2" };
        RealTimeMultiplayerListener listener;

        /// <summary>
        /// Connects at once, ignoring the opponent counts and the variant, unlike the real client,
        /// which finds players over the network and calls the listener back later.
        /// </summary>
        public void CreateQuickGame(uint minOpponents, uint maxOpponents, int variant, RealTimeMultiplayerListener listener)
        {
            this.listener = listener;
            listener.OnRoomSetupProgress(50);
            listener.OnPeersConnected(new[] { opponent.ParticipantId });
            listener.OnRoomSetupProgress(100);
            listener.OnRoomConnected(true);
        }

        public Participant GetSelf()
        {
            return self;
        }

        public Participant GetParticipant(string participantId)
        {
            return GetConnectedParticipants().Find(p => p.ParticipantId == participantId);
        }

        public List<Participant> GetConnectedParticipants()
        {
            return listener == null ? new List<Participant>() : new List<Participant> { self, opponent };
        }

        public void SendMessageToAll(bool reliable, byte[] data)
        {
            SendMessage(reliable, opponent.ParticipantId, data);
        }

        public void SendMessage(bool reliable, string participantId, byte[] data)
        {
            if (listener != null && participantId == opponent.ParticipantId)
                listener.OnRealTimeMessageReceived(reliable, opponent.ParticipantId, data);
        }

        public void LeaveRoom()
        {
            RealTimeMultiplayerListener left = listener;
            listener = null;
            left?.OnLeftRoom();
        }
    }
}
