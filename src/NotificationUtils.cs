/// <summary>
/// The Android package name, set by the build.
/// </summary>
public class NotificationUtils
{
	public static string packageName;

	public static string getPackageName()
	{
		return packageName;
	}
}
