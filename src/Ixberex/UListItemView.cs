namespace Ixberex
{
    /// <summary>
    /// Base of the cells of the simple and grid list views.
    /// </summary>
    public abstract class UListItemView : IUListItemView
    {
    }
}
