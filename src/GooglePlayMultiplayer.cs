/*
 * Puts the Google Play Games real-time multiplayer API behind IMultiplayer for a two-player room.
 * Every call goes to PlayGamesPlatform.Instance.RealTime, and room events go to the listener given
 * to the constructor. Commands are sent as the text "method|parameters" turned into bytes. The
 * receiver splits that text on '|' to pick a method and its single argument. Other is the one
 * connected participant who is not this player.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using MultiplayInterface;
using UnityEngine;

public class GooglePlayMultiplayer : IMultiplayer
{

    private readonly RealTimeMultiplayerListener listener;

    public GooglePlayMultiplayer(RealTimeMultiplayerListener listener)
    {
        this.listener = listener;
    }

    public void CreateQuickGame(MultiplayerType type)
    {
        // Asks for at least one and at most one opponent, so the room has exactly two players. The
        // enum value is passed as the match variant, and only players with the same variant are
        // matched.
        PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, (int)type, listener);
    }

    public Participant Me
    {
        get { return PlayGamesPlatform.Instance.RealTime.GetSelf(); }
    }

    public Participant GetParticipant(string id)
    {
        return PlayGamesPlatform.Instance.RealTime.GetParticipant(id);
    }

    public Participant Other
    {
        get
        {
            Participant me = Me;
            // Returns the first connected participant whose id differs from this player's. It
            // returns null when no one else is connected.
            foreach (Participant p in Participants)
            {
                if (me.ParticipantId != p.ParticipantId) return p;
            }
            return null;
        }
    }

    public System.Collections.Generic.List<Participant> Participants
    {
        get { return PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants(); }
    }

    public void SendMessageToAll(byte[] message, bool reliable = false)
    {
        PlayGamesPlatform.Instance.RealTime.SendMessageToAll(reliable, message);
    }

    public void SendCommandToAll(string method, string parameters, bool reliable = false)
    {
        // For example, method "InputSteer" with parameters "0.5" gives "InputSteer|0.5".
        // Parameters must not contain '|', because the receiver keeps only the text between the
        // first and second '|'.
        string message = method + "|" + parameters;
        SendMessageToAll(message.GetBytes(), reliable);
    }

    public void SendMessage(byte[] message, string participantId, bool reliable = false)
    {
        PlayGamesPlatform.Instance.RealTime.SendMessage(reliable, participantId, message);
    }

    public void SendCommandToOtherone(string method, string parameters, bool reliable = false)
    {
        string message = method + "|" + parameters;
        // Once the opponent has left there is no one to send to.
        Participant other = Other;
        if (other != null)
            SendMessage(message.GetBytes(), other.ParticipantId, reliable);
    }

    public void LeaveRoom()
    {
        PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    }
}
