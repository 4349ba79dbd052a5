namespace Ixberex
{
    /// <summary>
    /// Banner position. With CustomDefine the caller's x and y place the banner.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
        CustomDefine
    }
}
