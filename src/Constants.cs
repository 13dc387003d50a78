using UnityEngine;

/// <summary>
/// The remote's keys and the colour of a pressed or disabled button. ReturnCode is the remote's
/// back key.
/// </summary>
public static class Constants
{
    public const KeyCode UpCode = KeyCode.UpArrow;
    public const KeyCode DownCode = KeyCode.DownArrow;
    public const KeyCode LeftCode = KeyCode.LeftArrow;
    public const KeyCode RightCode = KeyCode.RightArrow;
    public const KeyCode ReturnCode = KeyCode.Escape;
    public static readonly KeyCode[] EnterCode = { KeyCode.Return, KeyCode.KeypadEnter, KeyCode.JoystickButton0 };
    public static readonly Color FADE_COLOR = new Color(0.5f, 0.5f, 0.5f, 1f);
}
