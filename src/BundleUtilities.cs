/// <summary>
/// Reports the app id constant and the running assembly's version string.
/// </summary>
public static class BundleUtilities {
	public static string BundleIdentifier {
		get { return Constants.Android.APP_ID; }
	}

	public static string BundleVersion {
		get { return typeof(BundleUtilities).Assembly.GetName().Version.ToString(); }
	}
}
