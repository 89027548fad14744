namespace Command
{
    /// <summary>编辑消费商品</summary>
    public partial class EditMarketItemReqV2
    {
    }
}
