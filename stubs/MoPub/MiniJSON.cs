// Stand-in for the MiniJSON namespace bundled with the MoPub SDK: the game's files only name it in a `using` line.
namespace MoPubInternal.ThirdParty.MiniJSON
{
    public static class Json
    {
    }
}
