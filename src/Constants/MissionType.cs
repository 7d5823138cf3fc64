/*
 * The kinds of race mission; distance is the only one.
 */
namespace Constants
{
	public enum MissionType {
		Distance
	}
}
