using System;
using System.ComponentModel;
using ProtoBuf;

namespace Command
{
    /// <summary>编辑消费商品</summary>
    [Serializable, ProtoContract(Name = @"EditMarketItemReqV2")]
    public partial class EditMarketItemReqV2 : IExtensible
    {
        private string _P0;
        private string _P1;
        private string _P2;
        private string _P3;
        private string _P4;
        private string _P5;
        private string _About;

        /// <summary>模块<para>0=消费商品  1=出售服务</para></summary>
        [ProtoMember(3, IsRequired = true, Name = @"Module", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Module { get; set; }

        /// <summary>商品名称</summary>
        [ProtoMember(4, IsRequired = false, Name = @"P0", DataFormat = DataFormat.Default)]
        public string P0
        {
            get { return _P0 ?? string.Empty; }
            set { _P0 = value; }
        }

        /// <summary>原价格</summary>
        [ProtoMember(5, IsRequired = false, Name = @"P1", DataFormat = DataFormat.Default)]
        public string P1
        {
            get { return _P1 ?? string.Empty; }
            set { _P1 = value; }
        }

        /// <summary>服务时间</summary>
        [ProtoMember(6, IsRequired = false, Name = @"P2", DataFormat = DataFormat.Default)]
        public string P2
        {
            get { return _P2 ?? string.Empty; }
            set { _P2 = value; }
        }

        /// <summary>备注</summary>
        [ProtoMember(7, IsRequired = false, Name = @"P3", DataFormat = DataFormat.Default)]
        public string P3
        {
            get { return _P3 ?? string.Empty; }
            set { _P3 = value; }
        }

        /// <summary>商品标识</summary>
        [ProtoMember(8, IsRequired = false, Name = @"P4", DataFormat = DataFormat.Default)]
        public string P4
        {
            get { return _P4 ?? string.Empty; }
            set { _P4 = value; }
        }

        /// <summary>商品规格</summary>
        [ProtoMember(9, IsRequired = false, Name = @"P5", DataFormat = DataFormat.Default)]
        public string P5
        {
            get { return _P5 ?? string.Empty; }
            set { _P5 = value; }
        }

        /// <summary>有效标识<para>1 有效 0 无效</para></summary>
        [ProtoMember(10, IsRequired = false, Name = @"About", DataFormat = DataFormat.Default)]
        public string About
        {
            get { return _About ?? string.Empty; }
            set { _About = value; }
        }

        private string _ContactNumber;
        /// <summary>联系电话<para>JSON格式</para></summary>
        [ProtoMember(11, IsRequired = false, Name = @"ContactNumber", DataFormat = DataFormat.Default)]
        public string ContactNumber
        {
            get { return _ContactNumber ?? string.Empty; }
            set { _ContactNumber = value; }
        }

        private string _ImgJson;
        /// <summary>图片<para>JSON数组 保存的是图片链接地址</para></summary>
        [ProtoMember(12, IsRequired = false, Name = @"ImgJson", DataFormat = DataFormat.Default)]
        public string ImgJson
        {
            get { return _ImgJson ?? string.Empty; }
            set { _ImgJson = value; }
        }

        private string _TypeId;
        /// <summary>类型标识<para>服务与物品的TypeId</para></summary>
        [ProtoMember(13, IsRequired = false, Name = @"TypeId", DataFormat = DataFormat.Default)]
        public string TypeId
        {
            get { return _TypeId ?? string.Empty; }
            set { _TypeId = value; }
        }

        /// <summary>价格<para>分</para></summary>
        [ProtoMember(14, IsRequired = false, Name = @"Price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Price { get; set; }

        /// <summary>流水号</summary>
        [ProtoMember(15, IsRequired = false, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Id { get; set; }

        private IExtension _extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref _extensionObject, createIfMissing);
        }
    }
}
