using System;
using ProtoBuf;

namespace Command
{
    /// <summary>更改密码</summary>
    [Serializable, ProtoContract(Name = @"UpdatePassReq")]
    public partial class UpdatePassReq : IExtensible
    {
        private string _OldPass;
        private string _NewPass;

        /// <summary>原密码 MD5</summary>
        [ProtoMember(1, IsRequired = false, Name = @"OldPass", DataFormat = DataFormat.Default)]
        public string OldPass
        {
            get { return _OldPass ?? string.Empty; }
            set { _OldPass = value; }
        }

        /// <summary>新密码 MD5</summary>
        [ProtoMember(2, IsRequired = false, Name = @"NewPass", DataFormat = DataFormat.Default)]
        public string NewPass
        {
            get { return _NewPass ?? string.Empty; }
            set { _NewPass = value; }
        }

        private IExtension _extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing);
        }
    }
}
