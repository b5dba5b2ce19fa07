/// <summary>
/// Gradient direction choices, plus a Global or Local gradient mode.
/// </summary>
public enum GradientDir
{
    Vertical,
    Horizontal,
    DiagonalLeftToRight,
    DiagonalRightToLeft
}

public enum GradientMode
{
    Global,
    Local
}
