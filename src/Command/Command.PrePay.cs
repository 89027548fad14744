namespace Command
{
    public partial class PrePay
    {
    }
}
