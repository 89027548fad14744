using System;
using ProtoBuf;

namespace Command
{
    /// <summary>上报终端特征信息</summary>
    [Serializable, ProtoContract(Name = @"RegClientInfo")]
    public partial class RegClientInfo : IExtensible
    {
        private string _Account;
        private string _ClientGuid;
        private string _SystemInfo;

        /// <summary>注册账号, Akka 集群的节点ID</summary>
        [ProtoMember(1, IsRequired = false, Name = @"Account", DataFormat = DataFormat.Default)]
        public string Account
        {
            get { return _Account ?? string.Empty; }
            set { _Account = value; }
        }

        /// <summary>设备特征码, 用MD5 加密后的内容，存储在Redis 里面，减少网络传输压力，在登录的时候由客户端向服务端发送，需要客户端自己缓存登录返回值(GUID)</summary>
        [ProtoMember(2, IsRequired = false, Name = @"ClientGuid", DataFormat = DataFormat.Default)]
        public string ClientGuid
        {
            get { return _ClientGuid ?? string.Empty; }
            set { _ClientGuid = value; }
        }

        /// <summary>系统信息 JSON 格式( 报平安的时候需要经常使用 )</summary>
        [ProtoMember(3, IsRequired = false, Name = @"SystemInfo", DataFormat = DataFormat.Default)]
        public string SystemInfo
        {
            get { return _SystemInfo ?? string.Empty; }
            set { _SystemInfo = value; }
        }

        private IExtension _extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing);
        }
    }
}
