/// <summary>
/// Product rules for store purchases: the MC100 product is not a study period.
/// </summary>
public class BillingControl : Singleton<BillingControl>
{
    public bool isMC100(string sku)
    {
        return sku == "MC100";
    }
}
