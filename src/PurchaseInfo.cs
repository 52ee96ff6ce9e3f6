public class PurchaseInfo
{
    public StatusCode Item;
    public string Label;

    public PurchaseInfo(StatusCode item, string label)
    {
        this.Item = item;
        this.Label = label;
    }
}
