/// <summary>
/// Pairs a purchase status code with a text message.
/// </summary>
public class PurchaseInfo
{
    public StatusCode Status;
    public string Text;

    public PurchaseInfo(StatusCode status, string text)
    {
        this.Status = status;
        this.Text = text;
    }
}
