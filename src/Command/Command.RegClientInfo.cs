namespace Command
{
    /// <summary>上报终端特征信息</summary>
    public partial class RegClientInfo
    {
    }
}
