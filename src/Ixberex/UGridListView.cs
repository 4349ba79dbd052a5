namespace Ixberex
{
    /// <summary>
    /// A USimpleListView whose content lays the cells out in a grid.
    /// </summary>
    public class UGridListView : USimpleListView
    {
    }
}
