using System;
using ProtoBuf;

namespace Command
{
    [Serializable, ProtoContract(Name = @"PrePay")]
    public partial class PrePay : IExtensible
    {
        private string _OrderId;
        private float? _PayMoney;
        private string _PayChannel;
        private string _WorkFlowId;

        [ProtoMember(1, IsRequired = false, Name = @"OrderId", DataFormat = DataFormat.Default)]
        public string OrderId
        {
            get { return _OrderId ?? string.Empty; }
            set { _OrderId = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"PayMoney", DataFormat = DataFormat.FixedSize)]
        public float PayMoney
        {
            get { return _PayMoney ?? default(float); }
            set { _PayMoney = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"PayChannel", DataFormat = DataFormat.Default)]
        public string PayChannel
        {
            get { return _PayChannel ?? string.Empty; }
            set { _PayChannel = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"WorkFlowId", DataFormat = DataFormat.Default)]
        public string WorkFlowId
        {
            get { return _WorkFlowId ?? string.Empty; }
            set { _WorkFlowId = value; }
        }

        private IExtension _extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing);
        }
    }
}
