/// <summary>
/// Holds one static flag, AutoMode, readable and writable without any instance.
/// </summary>
public class UISpinButton
{
	public static bool AutoMode;
}
