using UnityEngine;

/// <summary>
/// Marks a window object with the window it is.
/// </summary>
public class GameWindow : MonoBehaviour
{
	public EGameWindow window_name;
}
