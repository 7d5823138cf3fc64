namespace ObreDor.Social
{
	/// <summary>An answer of the social network: value is null on failure.</summary>
	public class SocialResult<T> {
		public T value;
	}
}
