/*
 * Declares the protobuf-net message contracts for this command layer: several flat records with
 * required scalar fields, and many small wrappers that each carry a single repeated field of ints,
 * strings or nested messages. Every class follows the same pattern. A private backing field sits
 * behind each property, and a [ProtoMember] tag fixes its position on the wire. Each class also
 * has an extensionObject slot that protobuf-net uses through IExtensible to hold fields it does
 * not recognise. Only the tag numbers and data formats travel on the wire. Renaming a property is
 * harmless to the bytes, but changing a tag, type or format breaks exchange with every peer that
 * uses the old layout.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Command
{
    /// <summary>
    /// The Name given to ProtoContract is the message name used when a schema is generated. It is
    /// never written into the encoded bytes, which hold only tag numbers, so two contracts with
    /// equal tags and types decode into each other regardless of name.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ClientUpdateInfo")]
    public class ClientUpdateInfo : IExtensible
    {
        private int _VersionCode;
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it holds the default 0, so a
        /// reader always finds tag 1. TwosComplement encodes the int as a plain varint: 300 takes
        /// two bytes, while -1 is sign-extended to 64 bits and takes ten.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"VersionCode", DataFormat = DataFormat.TwosComplement)]
        public int VersionCode
        {
            get { return _VersionCode; }
            set { _VersionCode = value; }
        }
        private string _VersionId;
        /// <summary>
        /// DataFormat.Default on a string means a length-prefixed UTF-8 value. A null string has no
        /// wire form and is left out despite IsRequired, so the reader's property stays null.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"VersionId", DataFormat = DataFormat.Default)]
        public string VersionId
        {
            get { return _VersionId; }
            set { _VersionId = value; }
        }
        private string _Title;
        [ProtoMember(3, IsRequired = true, Name = @"Title", DataFormat = DataFormat.Default)]
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _Desc;
        [ProtoMember(4, IsRequired = true, Name = @"Desc", DataFormat = DataFormat.Default)]
        public string Desc
        {
            get { return _Desc; }
            set { _Desc = value; }
        }
        private string _DownloadUrl;
        [ProtoMember(5, IsRequired = true, Name = @"DownloadUrl", DataFormat = DataFormat.Default)]
        public string DownloadUrl
        {
            get { return _DownloadUrl; }
            set { _DownloadUrl = value; }
        }
        /// <summary>
        /// This slot holds fields whose tags this class does not declare. A message from a peer
        /// with extra fields can therefore be read and written back out with those fields kept. It
        /// stays null until protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// The interface method is implemented explicitly, so it stays off the public surface and
        /// is reached only by casting to IExtensible. Extensible.GetExtensionObject creates the
        /// extension object lazily through the ref parameter when createIfMissing is true.
        /// Otherwise it returns whatever is stored, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps a single repeated int field under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetYearListResult")]
    public class GetYearListResult : IExtensible
    {
        /// <summary>
        /// The list is created with the object and exposed without a setter. protobuf-net adds each
        /// decoded element to this existing list rather than assigning a new one. So Years is never
        /// null, an empty list writes no bytes, and deserializing into an instance that already
        /// holds items appends to them.
        /// </summary>
        private readonly List<int> _Years = new List<int>();
        /// <summary>
        /// No IsPacked is set, so each element carries its own key. For example [2019, 2020]
        /// becomes key byte 0x08, then a two-byte varint for 2019 (it exceeds 127), repeated for
        /// 2020, six bytes in all.
        /// </summary>
        [ProtoMember(1, Name = @"Years", DataFormat = DataFormat.TwosComplement)]
        public List<int> Years
        {
            get { return _Years; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Each CarBrand in the list is written as its own length-prefixed sub-message under tag 1. The
    /// bytes inside each entry are decided by CarBrand's contract, not by this class.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetBrandListResult")]
    public class GetBrandListResult : IExtensible
    {
        private readonly List<CarBrand> _Brands = new List<CarBrand>();
        [ProtoMember(1, Name = @"Brands", DataFormat = DataFormat.Default)]
        public List<CarBrand> Brands
        {
            get { return _Brands; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same single-list shape as the other result wrappers, with Car elements as length-prefixed
    /// sub-messages under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetCarByYearBrandResult")]
    public class GetCarByYearBrandResult : IExtensible
    {
        private readonly List<Car> _Cars = new List<Car>();
        [ProtoMember(1, Name = @"Cars", DataFormat = DataFormat.Default)]
        public List<Car> Cars
        {
            get { return _Cars; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its tag, element type and format match GetYearListResult exactly, so bytes written from
    /// either class decode into the other. Only the contract name differs.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetYearList2Result")]
    public class GetYearList2Result : IExtensible
    {
        private readonly List<int> _Years = new List<int>();
        [ProtoMember(1, Name = @"Years", DataFormat = DataFormat.TwosComplement)]
        public List<int> Years
        {
            get { return _Years; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Its wire layout is identical to GetBrandListResult: a repeated CarBrand under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetCarBrandListResult")]
    public class GetCarBrandListResult : IExtensible
    {
        private readonly List<CarBrand> _Brands = new List<CarBrand>();
        [ProtoMember(1, Name = @"Brands", DataFormat = DataFormat.Default)]
        public List<CarBrand> Brands
        {
            get { return _Brands; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Matches GetCarByYearBrandResult field for field, so the two are interchangeable on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetCarByBrandResult")]
    public class GetCarByBrandResult : IExtensible
    {
        private readonly List<Car> _Cars = new List<Car>();
        [ProtoMember(1, Name = @"Cars", DataFormat = DataFormat.Default)]
        public List<Car> Cars
        {
            get { return _Cars; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The brands here are plain strings, each written as a separate length-prefixed entry under
    /// tag 1, not CarBrand sub-messages.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetCarProductBrandResult")]
    public class GetCarProductBrandResult : IExtensible
    {
        private readonly List<string> _Brands = new List<string>();
        [ProtoMember(1, Name = @"Brands", DataFormat = DataFormat.Default)]
        public List<string> Brands
        {
            get { return _Brands; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Repeated CarProductInfo sub-messages under tag 1, appended on deserialization like the other
    /// get-only lists.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetCarProductListResult")]
    public class GetCarProductListResult : IExtensible
    {
        private readonly List<CarProductInfo> _Products = new List<CarProductInfo>();
        [ProtoMember(1, Name = @"Products", DataFormat = DataFormat.Default)]
        public List<CarProductInfo> Products
        {
            get { return _Products; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same layout as GetCarProductListResult, so either class can read the other's bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetCarProduct1ListResult")]
    public class GetCarProduct1ListResult : IExtensible
    {
        private readonly List<CarProductInfo> _Products = new List<CarProductInfo>();
        [ProtoMember(1, Name = @"Products", DataFormat = DataFormat.Default)]
        public List<CarProductInfo> Products
        {
            get { return _Products; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The three image results below share one shape and differ only in element type. Each entry's
    /// inner bytes follow the contract of Product1Imgs, Product2Imgs or Product3Imgs respectively.
    /// </summary>
    [Serializable, ProtoContract(Name = @"GetProduct1ImgsResult")]
    public class GetProduct1ImgsResult : IExtensible
    {
        private readonly List<Product1Imgs> _Imgs = new List<Product1Imgs>();
        [ProtoMember(1, Name = @"Imgs", DataFormat = DataFormat.Default)]
        public List<Product1Imgs> Imgs
        {
            get { return _Imgs; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"GetProduct2ImgsResult")]
    public class GetProduct2ImgsResult : IExtensible
    {
        private readonly List<Product2Imgs> _Imgs = new List<Product2Imgs>();
        [ProtoMember(1, Name = @"Imgs", DataFormat = DataFormat.Default)]
        public List<Product2Imgs> Imgs
        {
            get { return _Imgs; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"GetProduct3ImgsResult")]
    public class GetProduct3ImgsResult : IExtensible
    {
        private readonly List<Product3Imgs> _Imgs = new List<Product3Imgs>();
        [ProtoMember(1, Name = @"Imgs", DataFormat = DataFormat.Default)]
        public List<Product3Imgs> Imgs
        {
            get { return _Imgs; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps repeated ClientOrderInfo sub-messages under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"QueryOrderResult")]
    public class QueryOrderResult : IExtensible
    {
        private readonly List<ClientOrderInfo> _Orders = new List<ClientOrderInfo>();
        [ProtoMember(1, Name = @"Orders", DataFormat = DataFormat.Default)]
        public List<ClientOrderInfo> Orders
        {
            get { return _Orders; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The property is named Orders but holds OrderNoteInfo elements. Its tag 1 collides in number
    /// with QueryOrderResult, but the element contracts differ.
    /// </summary>
    [Serializable, ProtoContract(Name = @"QueryOrderNoteResult")]
    public class QueryOrderNoteResult : IExtensible
    {
        private readonly List<OrderNoteInfo> _Orders = new List<OrderNoteInfo>();
        [ProtoMember(1, Name = @"Orders", DataFormat = DataFormat.Default)]
        public List<OrderNoteInfo> Orders
        {
            get { return _Orders; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Four required fields at tags 1 to 4. The three strings are dropped from the output only when
    /// null.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RegReq")]
    public class RegReq : IExtensible
    {
        private string _Account;

        [ProtoMember(1, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }

        private string _Pass;

        [ProtoMember(2, IsRequired = true, Name = @"Pass", DataFormat = DataFormat.Default)]
        public string Pass
        {
            get { return _Pass; }
            set { _Pass = value; }
        }

        private string _Code;

        [ProtoMember(3, IsRequired = true, Name = @"Code", DataFormat = DataFormat.Default)]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private int _ReqType;

        /// <summary>
        /// Because of IsRequired, a ReqType of 0 is still written as key 0x20 followed by a 0 byte,
        /// so the reader sees an explicit value rather than an absent one.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"ReqType", DataFormat = DataFormat.TwosComplement)]
        public int ReqType
        {
            get { return _ReqType; }
            set { _ReqType = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The lowercase C# property names are repeated in each ProtoMember Name, so a generated schema
    /// keeps the same spelling. Four required strings at tags 1 to 4 are followed by two repeated
    /// string lists at tags 5 and 6.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AddPartnerReq")]
    public class AddPartnerReq : IExtensible
    {
        private string _name;

        [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _address;

        [ProtoMember(2, IsRequired = true, Name = @"address", DataFormat = DataFormat.Default)]
        public string address
        {
            get { return _address; }
            set { _address = value; }
        }

        private string _contactName;

        [ProtoMember(3, IsRequired = true, Name = @"contactName", DataFormat = DataFormat.Default)]
        public string contactName
        {
            get { return _contactName; }
            set { _contactName = value; }
        }

        private string _contactNumber;

        [ProtoMember(4, IsRequired = true, Name = @"contactNumber", DataFormat = DataFormat.Default)]
        public string contactNumber
        {
            get { return _contactNumber; }
            set { _contactNumber = value; }
        }

        /// <summary>
        /// This list has no setter, so callers must fill it with Add. Assigning a new list is not
        /// possible. Each string is written as a separate tag-5 entry, and an empty list adds
        /// nothing to the output.
        /// </summary>
        private readonly List<string> _storeImgJson = new List<string>();

        [ProtoMember(5, Name = @"storeImgJson", DataFormat = DataFormat.Default)]
        public List<string> storeImgJson
        {
            get { return _storeImgJson; }
        }

        /// <summary>
        /// Filled the same way as storeImgJson, under tag 6. Its entries are independent of that
        /// list.
        /// </summary>
        private readonly List<string> _credImgJson = new List<string>();

        [ProtoMember(6, Name = @"credImgJson", DataFormat = DataFormat.Default)]
        public List<string> credImgJson
        {
            get { return _credImgJson; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three repeated fields encoded independently under tags 1 to 3. Nothing in this class keeps
    /// their counts equal, so index i in one list has no guaranteed partner at index i in another.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MarketTypes")]
    public class MarketTypes : IExtensible
    {
        private readonly List<string> _Type = new List<string>();
        [ProtoMember(1, Name = @"Type", DataFormat = DataFormat.Default)]
        public List<string> Type
        {
            get { return _Type; }
        }

        private readonly List<string> _TypeId = new List<string>();
        [ProtoMember(2, Name = @"TypeId", DataFormat = DataFormat.Default)]
        public List<string> TypeId
        {
            get { return _TypeId; }
        }

        /// <summary>
        /// Each int is its own non-packed varint entry under tag 3. A negative value costs ten
        /// bytes of payload because of TwosComplement.
        /// </summary>
        private readonly List<int> _ClassId = new List<int>();
        [ProtoMember(3, Name = @"ClassId", DataFormat = DataFormat.TwosComplement)]
        public List<int> ClassId
        {
            get { return _ClassId; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single repeated string under tag 1. Its wire layout matches GetCarProductBrandResult, so
    /// each can decode the other's bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MarketBrands")]
    public class MarketBrands : IExtensible
    {
        private readonly List<string> _Brand = new List<string>();
        [ProtoMember(1, Name = @"Brand", DataFormat = DataFormat.Default)]
        public List<string> Brand
        {
            get { return _Brand; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Repeated MarketItem sub-messages under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MarketItems")]
    public class MarketItems : IExtensible
    {
        private readonly List<MarketItem> _Items = new List<MarketItem>();
        [ProtoMember(1, Name = @"Items", DataFormat = DataFormat.Default)]
        public List<MarketItem> Items
        {
            get { return _Items; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Thirteen required fields at tags 1 to 13. Here Id is a string, carried as a length-prefixed
    /// value.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MarketItem")]
    public class MarketItem : IExtensible
    {
        private string _Id;

        [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.Default)]
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _PartnerId;

        [ProtoMember(2, IsRequired = true, Name = @"PartnerId", DataFormat = DataFormat.Default)]
        public string PartnerId
        {
            get { return _PartnerId; }
            set { _PartnerId = value; }
        }

        private string _Brand;

        [ProtoMember(3, IsRequired = true, Name = @"Brand", DataFormat = DataFormat.Default)]
        public string Brand
        {
            get { return _Brand; }
            set { _Brand = value; }
        }

        private string _Name;

        [ProtoMember(4, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _About;

        [ProtoMember(5, IsRequired = true, Name = @"About", DataFormat = DataFormat.Default)]
        public string About
        {
            get { return _About; }
            set { _About = value; }
        }

        private string _City;

        [ProtoMember(6, IsRequired = true, Name = @"City", DataFormat = DataFormat.Default)]
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }

        private string _County;

        [ProtoMember(7, IsRequired = true, Name = @"County", DataFormat = DataFormat.Default)]
        public string County
        {
            get { return _County; }
            set { _County = value; }
        }

        private string _ContactNumber;

        [ProtoMember(8, IsRequired = true, Name = @"ContactNumber", DataFormat = DataFormat.Default)]
        public string ContactNumber
        {
            get { return _ContactNumber; }
            set { _ContactNumber = value; }
        }

        private string _ImgJson;

        [ProtoMember(9, IsRequired = true, Name = @"ImgJson", DataFormat = DataFormat.Default)]
        public string ImgJson
        {
            get { return _ImgJson; }
            set { _ImgJson = value; }
        }

        private long _UpdateTime;

        /// <summary>
        /// The long is written as a 64-bit varint. Nothing here converts units, so the number is
        /// carried exactly as set, and a default 0 is still written because of IsRequired.
        /// </summary>
        [ProtoMember(10, IsRequired = true, Name = @"UpdateTime", DataFormat = DataFormat.TwosComplement)]
        public long UpdateTime
        {
            get { return _UpdateTime; }
            set { _UpdateTime = value; }
        }

        private long _CreateTime;

        [ProtoMember(11, IsRequired = true, Name = @"CreateTime", DataFormat = DataFormat.TwosComplement)]
        public long CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

        private string _Price;

        /// <summary>
        /// Price travels as text. No numeric parsing or formatting happens in this class, so
        /// whatever string the sender sets is what the reader gets.
        /// </summary>
        [ProtoMember(12, IsRequired = true, Name = @"Price", DataFormat = DataFormat.Default)]
        public string Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        private string _ProductType;

        /// <summary>
        /// A string at tag 13. The integer fields of MarketItemV2 at tags 13 and 14 share no
        /// meaning with it.
        /// </summary>
        [ProtoMember(13, IsRequired = true, Name = @"ProductType", DataFormat = DataFormat.Default)]
        public string ProductType
        {
            get { return _ProductType; }
            set { _ProductType = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Also puts its items under tag 1, like MarketItems. The elements are MarketItemV2 messages,
    /// though, so bytes from one wrapper do not decode meaningfully into the other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MarketItemsV2")]
    public class MarketItemsV2 : IExtensible
    {
        private readonly List<MarketItemV2> _Items = new List<MarketItemV2>();
        [ProtoMember(1, Name = @"Items", DataFormat = DataFormat.Default)]
        public List<MarketItemV2> Items
        {
            get { return _Items; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Shares several property names with MarketItem but at different tags: About is tag 5 there
    /// and tag 10 here, and Price is 12 there and 15 here. The two messages are therefore not
    /// interchangeable, even for their common fields.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MarketItemV2")]
    public class MarketItemV2 : IExtensible
    {
        private int _Id;

        /// <summary>
        /// Id is an int varint here, whereas MarketItem sends Id as a length-delimited string. A
        /// MarketItem payload read as MarketItemV2 would hit a wire-type mismatch at tag 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _PartnerId;

        [ProtoMember(2, IsRequired = true, Name = @"PartnerId", DataFormat = DataFormat.Default)]
        public string PartnerId
        {
            get { return _PartnerId; }
            set { _PartnerId = value; }
        }

        private int _Module;

        /// <summary>
        /// Sent as a varint. Because of IsRequired, a value of 0 is written explicitly rather than
        /// omitted.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"Module", DataFormat = DataFormat.TwosComplement)]
        public int Module
        {
            get { return _Module; }
            set { _Module = value; }
        }

        private string _P0;

        /// <summary>
        /// P0 through P5 are six required strings at tags 4 to 9, each written independently. The
        /// code attaches no meaning to them and imposes no relation between them.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"P0", DataFormat = DataFormat.Default)]
        public string P0
        {
            get { return _P0; }
            set { _P0 = value; }
        }

        private string _P1;

        [ProtoMember(5, IsRequired = true, Name = @"P1", DataFormat = DataFormat.Default)]
        public string P1
        {
            get { return _P1; }
            set { _P1 = value; }
        }

        private string _P2;

        [ProtoMember(6, IsRequired = true, Name = @"P2", DataFormat = DataFormat.Default)]
        public string P2
        {
            get { return _P2; }
            set { _P2 = value; }
        }

        private string _P3;

        [ProtoMember(7, IsRequired = true, Name = @"P3", DataFormat = DataFormat.Default)]
        public string P3
        {
            get { return _P3; }
            set { _P3 = value; }
        }

        private string _P4;

        [ProtoMember(8, IsRequired = true, Name = @"P4", DataFormat = DataFormat.Default)]
        public string P4
        {
            get { return _P4; }
            set { _P4 = value; }
        }

        private string _P5;

        [ProtoMember(9, IsRequired = true, Name = @"P5", DataFormat = DataFormat.Default)]
        public string P5
        {
            get { return _P5; }
            set { _P5 = value; }
        }

        private string _About;

        [ProtoMember(10, IsRequired = true, Name = @"About", DataFormat = DataFormat.Default)]
        public string About
        {
            get { return _About; }
            set { _About = value; }
        }

        private string _ContactNumber;

        [ProtoMember(11, IsRequired = true, Name = @"ContactNumber", DataFormat = DataFormat.Default)]
        public string ContactNumber
        {
            get { return _ContactNumber; }
            set { _ContactNumber = value; }
        }

        private string _ImgJson;

        [ProtoMember(12, IsRequired = true, Name = @"ImgJson", DataFormat = DataFormat.Default)]
        public string ImgJson
        {
            get { return _ImgJson; }
            set { _ImgJson = value; }
        }

        private long _UpdateTime;

        /// <summary>
        /// From tag 16 upward the key no longer fits in one byte. Tag 13 still uses the single key
        /// byte 0x68.
        /// </summary>
        [ProtoMember(13, IsRequired = true, Name = @"UpdateTime", DataFormat = DataFormat.TwosComplement)]
        public long UpdateTime
        {
            get { return _UpdateTime; }
            set { _UpdateTime = value; }
        }

        private long _CreateTime;

        [ProtoMember(14, IsRequired = true, Name = @"CreateTime", DataFormat = DataFormat.TwosComplement)]
        public long CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

        private string _Price;

        [ProtoMember(15, IsRequired = true, Name = @"Price", DataFormat = DataFormat.Default)]
        public string Price
        {
            get { return _Price; }
            set { _Price = value; }
        }

        private string _PartnerName;

        [ProtoMember(16, IsRequired = true, Name = @"PartnerName", DataFormat = DataFormat.Default)]
        public string PartnerName
        {
            get { return _PartnerName; }
            set { _PartnerName = value; }
        }

        private bool _IsSale;

        /// <summary>
        /// A bool encodes as varint 0 or 1, and IsRequired forces false to be written. Its key (17
        /// &lt;&lt; 3 | 0 = 136) exceeds 127, so the key takes two bytes and the whole field takes
        /// three.
        /// </summary>
        [ProtoMember(17, IsRequired = true, Name = @"IsSale", DataFormat = DataFormat.Default)]
        public bool IsSale
        {
            get { return _IsSale; }
            set { _IsSale = value; }
        }

        /// <summary>
        /// Holds unknown tags for MarketItemV2, kept separate from the slot in MarketItem because
        /// each instance owns its own extension object.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
