/*
 * Callback shape that receives a raw byte array and returns nothing.
 */
namespace Ixberex
{
    public delegate void DTableOnParse(byte[] data);
}
