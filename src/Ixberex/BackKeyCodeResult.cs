/*
 * Enumerates four back key results: none, block, process, and process plus block.
 */
namespace Ixberex
{
    public enum BackKeyCodeResult
    {
        NONE,
        BLOCK,
        PROCESS,
        PROCESS_AND_BLOCK,
    }
}
