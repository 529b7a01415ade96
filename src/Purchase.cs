/// <summary>
/// A store purchase record.
/// </summary>
public class Purchase
{
    public string itemType;
    public string sku;
    public string orderID;

    /// <summary>One-line summary for the log.</summary>
    public string toSimpleLine()
    {
        return "itemType=" + itemType + ", sku=" + sku + ", orderID=" + orderID;
    }
}
