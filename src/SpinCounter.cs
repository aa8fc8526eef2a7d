/// <summary>
/// Holds one static flag, saveAutoMode, shared without needing any instance.
/// </summary>
public class SpinCounter
{
	public static bool saveAutoMode;
}
