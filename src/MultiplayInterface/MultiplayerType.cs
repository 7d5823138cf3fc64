/*
 * The kinds of multiplayer match; race is the only one.
 */
namespace MultiplayInterface
{
	public enum MultiplayerType {
		Race
	}
}
