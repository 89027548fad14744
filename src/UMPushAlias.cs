/// <summary>
/// UMeng推送服务alia已确定的集成的大多数自媒体别名
/// </summary>
public class UMPushAlias
{
    /// <summary>
    /// 新浪 SINA_WEIBO
    /// </summary>
    public const string Sina = "SINA_WEIBO";

    /// <summary>
    /// 腾讯 TENCENT_WEIBO
    /// </summary>
    public const string Tencent = "TENCENT_WEIBO";
    /// <summary>
    /// QQ空间 QQ
    /// </summary>
    public const string QQ = "QQ";
    /// <summary>
    /// 微信 WEIXIN
    /// </summary>
    public const string WeiXin = "WEIXIN";
    /// <summary>
    /// 百度 BAIDU
    /// </summary>
    public const string Baidu = "BAIDU";
    /// <summary>
    /// 人人 RENREN
    /// </summary>
    public const string RenRen = "RENREN";
    /// <summary>
    /// 开心网 KAIXIN
    /// </summary>
    public const string Kaixin = "KAIXIN";
    /// <summary>
    /// 豆瓣 DOUBAN
    /// </summary>
    public const string Douban = "DOUBAN";
    /// <summary>
    /// Facebook FACEBOOK
    /// </summary>
    public const string Facebook = "FACEBOOK";
    /// <summary>
    /// Twitter TWITTER
    /// </summary>
    public const string Twitter = "TWITTER";
    /// <summary>
    /// 未指定 NONE
    /// </summary>
    public const string None = "NONE";
}
