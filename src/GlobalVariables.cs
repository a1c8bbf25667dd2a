/// <summary>
/// Settings shared across scenes.
/// </summary>
public class GlobalVariables
{
	public static bool g_bIsMoveBack = false;
}
