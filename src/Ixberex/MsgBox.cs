namespace Ixberex
{
    /// <summary>
    /// Message box: CreateBuilder() sets it up, and the builder's Show() opens it.
    /// </summary>
    public class MsgBox : TSingleton<MsgBox>
    {
        public MsgBoxBuilder CreateBuilder()
        {
            return new MsgBoxBuilder();
        }
    }
}
