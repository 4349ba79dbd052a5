/*
 * Declares three app modes with explicit values: debug 0, test 1, release 2.
 */
namespace Ixberex
{
    public enum APP_MODE
    {
        DebugMode = 0,
        TestMode = 1,
        ReleaseMode = 2,
    }
}
