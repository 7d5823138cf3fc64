/*
 * Every call reaches one VKSocialNetwork, created when the class initializes.
 */
namespace ObreDor.Social
{
	public static class SocialNetworkManager {
		public static SocialNetwork CurrentSocial { get; } = new VKSocialNetwork();
	}
}
