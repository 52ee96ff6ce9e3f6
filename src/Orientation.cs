/// <summary>
/// Screen layout; ScriptBridge picks the landscape insets for HORIZONTAL, the portrait ones
/// otherwise.
/// </summary>
public enum Orientation
{
    HORIZONTAL,
    VERTICAL
}
