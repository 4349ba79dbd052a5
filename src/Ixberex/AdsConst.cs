/*
 * Declares ad lifecycle states, flip directions and alignment choices; the ad adapter reports
 * AdState values.
 */
namespace Ixberex
{
    public enum AdState
    {
        NONE,
        Loading,
        Loaded,
        Showing
    }

    public enum FlipMode
    {
        RightToLeft,
        LeftToRight
    }

    public enum Alignment
    {
        Left,
        Mid,
        Right,
        Top,
        Bottom,
    }
}
