/*
 * Defines unsigned message id constants, each annotated with the request and response message
 * types it pairs.
 */
namespace Command
{
    public class ClientMsgId
    {
        /// <summary>
        /// 领取礼包
        /// </summary>
        public const uint GetGiftReq = 100001; //req:PackInfo res:None
        /// <summary>
        /// 兑换码
        /// </summary>
        public const uint ExchangeCode = 100002;//req:AccountExchangeCodeReq res:None
    }
}
