// Stand-in for the com.tencent.pandora namespace: the game's files only name it in `using` lines.
namespace com.tencent.pandora
{
    internal static class PandoraNamespaceMarker
    {
    }
}
