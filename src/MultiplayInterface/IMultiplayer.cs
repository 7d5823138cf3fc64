/*
 * A two-player match: both participants, and sending a named command with parameters.
 */
using GooglePlayGames.BasicApi.Multiplayer;

namespace MultiplayInterface
{
	public interface IMultiplayer {
		Participant Me { get; }
		Participant Other { get; }
		void SendCommandToOtherone(string method, string parameters, bool reliable = false);
	}
}
