/*
 * Defines wire messages for protobuf-net: one enum of order steps and seven message classes, each a
 * flat set of private fields behind plain get/set properties with no checks of their own. The
 * attributes alone drive serialization: the ProtoMember tag number and data format decide the
 * bytes on the wire, and the Name values only label the schema. Every field is marked required, so
 * protobuf-net writes it even when it holds a default such as 0 or false. Each class also keeps
 * its own extension store, so fields it does not declare survive being read and written back out.
 */
using System;
using ProtoBuf;

namespace Command
{
    /// <summary>
    /// Each step travels as its integer, 1 through 6, so renaming a member leaves the wire
    /// untouched but changing a number breaks peers that already use it. No member is 0, so an
    /// unassigned variable of this type holds 0, which matches no named step.
    /// </summary>
    [ProtoContract(Name = @"EnumOrderOperation")]
    public enum EnumOrderOperation
    {
        [ProtoEnum(Name = @"WaitPay", Value = 1)]
        WaitPay = 1,
        [ProtoEnum(Name = @"Accept", Value = 2)]
        Accept = 2,
        [ProtoEnum(Name = @"Decline", Value = 3)]
        Decline = 3,
        [ProtoEnum(Name = @"Cancel", Value = 4)]
        Cancel = 4,
        [ProtoEnum(Name = @"SetServiceTime", Value = 5)]
        SetServiceTime = 5,
        [ProtoEnum(Name = @"SetProductTime", Value = 6)]
        SetProductTime = 6
    }

    /// <summary>
    /// 上报终端特征信息
    /// Three strings go out length-prefixed and UTF-8 encoded under tags 1 to 3. The class does not
    /// check their content; for example, ClientGuid is kept as text and never parsed as a
    /// System.Guid.
    /// </summary>
    [ProtoContract(Name = @"RegClientInfo")]
    [Serializable]
    public class RegClientInfo : IExtensible
    {
        private string _Account;
        [ProtoMember(1, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
        public string Account
        {
            get { return this._Account; }
            set { this._Account = value; }
        }

        private string _ClientGuid;
        [ProtoMember(2, IsRequired = true, Name = @"ClientGuid", DataFormat = DataFormat.Default)]
        public string ClientGuid
        {
            get { return this._ClientGuid; }
            set { this._ClientGuid = value; }
        }

        private string _SystemInfo;
        [ProtoMember(3, IsRequired = true, Name = @"SystemInfo", DataFormat = DataFormat.Default)]
        public string SystemInfo
        {
            get { return this._SystemInfo; }
            set { this._SystemInfo = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this, not app code. Tags read from the wire that match no property
        /// are parked in extensionObject and written out again on the next serialize. The store is
        /// created lazily: with createIfMissing false, the call can return null when nothing
        /// unknown was read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// 更改密码
    /// Both values are carried exactly as set, only UTF-8 encoded, under tags 1 and 2. The class
    /// applies no other transformation or comparison to them.
    /// </summary>
    [ProtoContract(Name = @"UpdatePassReq")]
    [Serializable]
    public class UpdatePassReq : IExtensible
    {
        private string _OldPass;
        [ProtoMember(1, IsRequired = true, Name = @"OldPass", DataFormat = DataFormat.Default)]
        public string OldPass
        {
            get { return this._OldPass; }
            set { this._OldPass = value; }
        }

        private string _NewPass;
        [ProtoMember(2, IsRequired = true, Name = @"NewPass", DataFormat = DataFormat.Default)]
        public string NewPass
        {
            get { return this._NewPass; }
            set { this._NewPass = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Same lazy extension store as in RegClientInfo, held separately by each instance.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Fixed-layout listing with tags 3 to 11. Tags 1 and 2 have no property here, so any data a
    /// sender puts under them lands in the extension store instead of being dropped.
    /// </summary>
    [ProtoContract(Name = @"AddMarketItemReq")]
    [Serializable]
    public class AddMarketItemReq : IExtensible
    {
        private string _Brand;
        [ProtoMember(3, IsRequired = true, Name = @"Brand", DataFormat = DataFormat.Default)]
        public string Brand
        {
            get { return this._Brand; }
            set { this._Brand = value; }
        }

        private string _Name;
        [ProtoMember(4, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        private string _About;
        [ProtoMember(5, IsRequired = true, Name = @"About", DataFormat = DataFormat.Default)]
        public string About
        {
            get { return this._About; }
            set { this._About = value; }
        }

        private string _City;
        [ProtoMember(6, IsRequired = true, Name = @"City", DataFormat = DataFormat.Default)]
        public string City
        {
            get { return this._City; }
            set { this._City = value; }
        }

        private string _County;
        [ProtoMember(7, IsRequired = true, Name = @"County", DataFormat = DataFormat.Default)]
        public string County
        {
            get { return this._County; }
            set { this._County = value; }
        }

        private string _ContactNumber;
        [ProtoMember(8, IsRequired = true, Name = @"ContactNumber", DataFormat = DataFormat.Default)]
        public string ContactNumber
        {
            get { return this._ContactNumber; }
            set { this._ContactNumber = value; }
        }

        /// <summary>
        /// Carried as opaque text: nothing in this class parses it or checks that it is valid JSON.
        /// </summary>
        private string _ImgJson;
        [ProtoMember(9, IsRequired = true, Name = @"ImgJson", DataFormat = DataFormat.Default)]
        public string ImgJson
        {
            get { return this._ImgJson; }
            set { this._ImgJson = value; }
        }

        /// <summary>
        /// The type identifier is a string here and in every listing message of this file, unlike
        /// EditMarketItemReqV2's Id, which is an int.
        /// </summary>
        private string _TypeId;
        [ProtoMember(10, IsRequired = true, Name = @"TypeId", DataFormat = DataFormat.Default)]
        public string TypeId
        {
            get { return this._TypeId; }
            set { this._TypeId = value; }
        }

        /// <summary>
        /// TwosComplement writes a plain varint after the one-byte key 88 (tag 11, wire type 0). A
        /// price of 1500 takes two bytes, while any negative value takes ten. The int range caps
        /// the value at 2147483647.
        /// </summary>
        private int _Price;
        [ProtoMember(11, IsRequired = true, Name = @"Price", DataFormat = DataFormat.TwosComplement)]
        public int Price
        {
            get { return this._Price; }
            set { this._Price = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Extension hook as in RegClientInfo; it is what keeps the unclaimed tags 1 and 2 from
        /// being lost.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Listing in the generic layout. Module and the six positional strings take the place of
    /// Brand, Name, City and County, and the shared fields move up three tags. So V1 and V2 bytes
    /// cannot be swapped even where names match: tag 11 is ContactNumber, a string, here but Price,
    /// a varint, in AddMarketItemReq.
    /// </summary>
    [ProtoContract(Name = @"AddMarketItemReqV2")]
    [Serializable]
    public class AddMarketItemReqV2 : IExtensible
    {
        /// <summary>
        /// The class attaches no meaning to P0 through P5 beyond their tags, 4 to 9, and keeps no
        /// link between those strings and Module.
        /// </summary>
        private int _Module;
        [ProtoMember(3, IsRequired = true, Name = @"Module", DataFormat = DataFormat.TwosComplement)]
        public int Module
        {
            get { return this._Module; }
            set { this._Module = value; }
        }

        private string _P0;
        [ProtoMember(4, IsRequired = true, Name = @"P0", DataFormat = DataFormat.Default)]
        public string P0
        {
            get { return this._P0; }
            set { this._P0 = value; }
        }

        private string _P1;
        [ProtoMember(5, IsRequired = true, Name = @"P1", DataFormat = DataFormat.Default)]
        public string P1
        {
            get { return this._P1; }
            set { this._P1 = value; }
        }

        private string _P2;
        [ProtoMember(6, IsRequired = true, Name = @"P2", DataFormat = DataFormat.Default)]
        public string P2
        {
            get { return this._P2; }
            set { this._P2 = value; }
        }

        private string _P3;
        [ProtoMember(7, IsRequired = true, Name = @"P3", DataFormat = DataFormat.Default)]
        public string P3
        {
            get { return this._P3; }
            set { this._P3 = value; }
        }

        private string _P4;
        [ProtoMember(8, IsRequired = true, Name = @"P4", DataFormat = DataFormat.Default)]
        public string P4
        {
            get { return this._P4; }
            set { this._P4 = value; }
        }

        private string _P5;
        [ProtoMember(9, IsRequired = true, Name = @"P5", DataFormat = DataFormat.Default)]
        public string P5
        {
            get { return this._P5; }
            set { this._P5 = value; }
        }

        private string _About;
        [ProtoMember(10, IsRequired = true, Name = @"About", DataFormat = DataFormat.Default)]
        public string About
        {
            get { return this._About; }
            set { this._About = value; }
        }

        private string _ContactNumber;
        [ProtoMember(11, IsRequired = true, Name = @"ContactNumber", DataFormat = DataFormat.Default)]
        public string ContactNumber
        {
            get { return this._ContactNumber; }
            set { this._ContactNumber = value; }
        }

        private string _ImgJson;
        [ProtoMember(12, IsRequired = true, Name = @"ImgJson", DataFormat = DataFormat.Default)]
        public string ImgJson
        {
            get { return this._ImgJson; }
            set { this._ImgJson = value; }
        }

        private string _TypeId;
        [ProtoMember(13, IsRequired = true, Name = @"TypeId", DataFormat = DataFormat.Default)]
        public string TypeId
        {
            get { return this._TypeId; }
            set { this._TypeId = value; }
        }

        /// <summary>
        /// Same encoding as the V1 Price, but under tag 14, whose key is 112 and still fits in one
        /// byte.
        /// </summary>
        private int _Price;
        [ProtoMember(14, IsRequired = true, Name = @"Price", DataFormat = DataFormat.TwosComplement)]
        public int Price
        {
            get { return this._Price; }
            set { this._Price = value; }
        }

        /// <summary>
        /// Because it is required, false is still sent, as the key byte 120 followed by a 0 byte. A
        /// receiver can therefore get an explicit false rather than an absent field.
        /// </summary>
        private bool _IsSale;
        [ProtoMember(15, IsRequired = true, Name = @"IsSale", DataFormat = DataFormat.Default)]
        public bool IsSale
        {
            get { return this._IsSale; }
            set { this._IsSale = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Per-instance extension store, as in RegClientInfo.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Tags 3 to 11 match AddMarketItemReq exactly in type and number. These bytes read as an
    /// AddMarketItemReq would yield the same listing fields, with only Id, tag 12, going to that
    /// class's extension store.
    /// </summary>
    [ProtoContract(Name = @"EditMarketItemReq")]
    [Serializable]
    public class EditMarketItemReq : IExtensible
    {
        private string _Brand;
        [ProtoMember(3, IsRequired = true, Name = @"Brand", DataFormat = DataFormat.Default)]
        public string Brand
        {
            get { return this._Brand; }
            set { this._Brand = value; }
        }

        private string _Name;
        [ProtoMember(4, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        private string _About;
        [ProtoMember(5, IsRequired = true, Name = @"About", DataFormat = DataFormat.Default)]
        public string About
        {
            get { return this._About; }
            set { this._About = value; }
        }

        private string _City;
        [ProtoMember(6, IsRequired = true, Name = @"City", DataFormat = DataFormat.Default)]
        public string City
        {
            get { return this._City; }
            set { this._City = value; }
        }

        private string _County;
        [ProtoMember(7, IsRequired = true, Name = @"County", DataFormat = DataFormat.Default)]
        public string County
        {
            get { return this._County; }
            set { this._County = value; }
        }

        private string _ContactNumber;
        [ProtoMember(8, IsRequired = true, Name = @"ContactNumber", DataFormat = DataFormat.Default)]
        public string ContactNumber
        {
            get { return this._ContactNumber; }
            set { this._ContactNumber = value; }
        }

        private string _ImgJson;
        [ProtoMember(9, IsRequired = true, Name = @"ImgJson", DataFormat = DataFormat.Default)]
        public string ImgJson
        {
            get { return this._ImgJson; }
            set { this._ImgJson = value; }
        }

        private string _TypeId;
        [ProtoMember(10, IsRequired = true, Name = @"TypeId", DataFormat = DataFormat.Default)]
        public string TypeId
        {
            get { return this._TypeId; }
            set { this._TypeId = value; }
        }

        private int _Price;
        [ProtoMember(11, IsRequired = true, Name = @"Price", DataFormat = DataFormat.TwosComplement)]
        public int Price
        {
            get { return this._Price; }
            set { this._Price = value; }
        }

        /// <summary>
        /// Here the listing identifier is a string, while EditMarketItemReqV2 sends it as an int
        /// under tag 15. Code that moves between the two layouts must convert it.
        /// </summary>
        private string _Id;
        [ProtoMember(12, IsRequired = true, Name = @"Id", DataFormat = DataFormat.Default)]
        public string Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Extension hook as in RegClientInfo; unknown tags are kept per instance.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// 编辑消费商品
    /// Tags 3 to 14 match AddMarketItemReqV2, and Id is added under tag 15. Tag 15 is the highest
    /// whose key still fits one byte (15 &lt;&lt; 3 = 120); a new field at 16 or above would need a
    /// two-byte key.
    /// </summary>
    [ProtoContract(Name = @"EditMarketItemReqV2")]
    [Serializable]
    public class EditMarketItemReqV2 : IExtensible
    {
        private int _Module;
        [ProtoMember(3, IsRequired = true, Name = @"Module", DataFormat = DataFormat.TwosComplement)]
        public int Module
        {
            get { return this._Module; }
            set { this._Module = value; }
        }

        private string _P0;
        [ProtoMember(4, IsRequired = true, Name = @"P0", DataFormat = DataFormat.Default)]
        public string P0
        {
            get { return this._P0; }
            set { this._P0 = value; }
        }

        private string _P1;
        [ProtoMember(5, IsRequired = true, Name = @"P1", DataFormat = DataFormat.Default)]
        public string P1
        {
            get { return this._P1; }
            set { this._P1 = value; }
        }

        private string _P2;
        [ProtoMember(6, IsRequired = true, Name = @"P2", DataFormat = DataFormat.Default)]
        public string P2
        {
            get { return this._P2; }
            set { this._P2 = value; }
        }

        private string _P3;
        [ProtoMember(7, IsRequired = true, Name = @"P3", DataFormat = DataFormat.Default)]
        public string P3
        {
            get { return this._P3; }
            set { this._P3 = value; }
        }

        private string _P4;
        [ProtoMember(8, IsRequired = true, Name = @"P4", DataFormat = DataFormat.Default)]
        public string P4
        {
            get { return this._P4; }
            set { this._P4 = value; }
        }

        private string _P5;
        [ProtoMember(9, IsRequired = true, Name = @"P5", DataFormat = DataFormat.Default)]
        public string P5
        {
            get { return this._P5; }
            set { this._P5 = value; }
        }

        private string _About;
        [ProtoMember(10, IsRequired = true, Name = @"About", DataFormat = DataFormat.Default)]
        public string About
        {
            get { return this._About; }
            set { this._About = value; }
        }

        private string _ContactNumber;
        [ProtoMember(11, IsRequired = true, Name = @"ContactNumber", DataFormat = DataFormat.Default)]
        public string ContactNumber
        {
            get { return this._ContactNumber; }
            set { this._ContactNumber = value; }
        }

        private string _ImgJson;
        [ProtoMember(12, IsRequired = true, Name = @"ImgJson", DataFormat = DataFormat.Default)]
        public string ImgJson
        {
            get { return this._ImgJson; }
            set { this._ImgJson = value; }
        }

        private string _TypeId;
        [ProtoMember(13, IsRequired = true, Name = @"TypeId", DataFormat = DataFormat.Default)]
        public string TypeId
        {
            get { return this._TypeId; }
            set { this._TypeId = value; }
        }

        private int _Price;
        [ProtoMember(14, IsRequired = true, Name = @"Price", DataFormat = DataFormat.TwosComplement)]
        public int Price
        {
            get { return this._Price; }
            set { this._Price = value; }
        }

        /// <summary>
        /// Encoded as a varint like Price. Because it is required, an Id of 0 is still written, so
        /// 0 arrives as a real value and not as a missing field.
        /// </summary>
        private int _Id;
        [ProtoMember(15, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Extension hook as in RegClientInfo.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Payment start request. OrderId, PayChannel and WorkFlowId are free strings that this class
    /// neither checks nor relates to one another. Only PayMoney is numeric.
    /// </summary>
    [ProtoContract(Name = @"PrePay")]
    [Serializable]
    public class PrePay : IExtensible
    {
        private string _OrderId;
        [ProtoMember(1, IsRequired = true, Name = @"OrderId", DataFormat = DataFormat.Default)]
        public string OrderId
        {
            get { return this._OrderId; }
            set { this._OrderId = value; }
        }

        /// <summary>
        /// FixedSize stores the float as four raw little-endian bytes under key 21 (tag 2, wire
        /// type 5), whatever the amount. As a binary float it cannot hold most decimal amounts
        /// exactly: 19.99 is held as about 19.9899998. Whole amounts up to 16777216 are held
        /// exactly.
        /// </summary>
        private float _PayMoney;
        [ProtoMember(2, IsRequired = true, Name = @"PayMoney", DataFormat = DataFormat.FixedSize)]
        public float PayMoney
        {
            get { return this._PayMoney; }
            set { this._PayMoney = value; }
        }

        private string _PayChannel;
        [ProtoMember(3, IsRequired = true, Name = @"PayChannel", DataFormat = DataFormat.Default)]
        public string PayChannel
        {
            get { return this._PayChannel; }
            set { this._PayChannel = value; }
        }

        private string _WorkFlowId;
        [ProtoMember(4, IsRequired = true, Name = @"WorkFlowId", DataFormat = DataFormat.Default)]
        public string WorkFlowId
        {
            get { return this._WorkFlowId; }
            set { this._WorkFlowId = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Per-instance extension store as in RegClientInfo. It also keeps any payment fields a
        /// peer sends under tags above 4.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
