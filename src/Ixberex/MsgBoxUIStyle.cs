/*
 * Message box styles; Default, value 0, is the only one.
 */
namespace Ixberex
{
    public enum MsgBoxUIStyle
    {
        Default = 0,
    }
}
