namespace Ixberex
{
    /// <summary>
    /// How a product is offered; NORMAL is 0, so a row without a State is not recommended.
    /// </summary>
    public enum PurchaseState
    {
        NORMAL,
        RECOMMAND
    }
}
