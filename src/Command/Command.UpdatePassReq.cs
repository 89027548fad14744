namespace Command
{
    /// <summary>更改密码</summary>
    public partial class UpdatePassReq
    {
    }
}
