/*
 * Defines the protobuf-net message contracts for the order flow: third-party login details,
 * partner contract details, order requests and results, per-order operations, notes and photo
 * uploads. Each class keeps its data in private fields behind properties, and the ProtoMember tag
 * numbers, not the property names or their order, fix the wire layout that both ends must share.
 * Single-valued members are marked IsRequired, so they are written even when they hold the type's
 * default. Getter-only lists are filled in place during deserialization. ClientOrderInfo is the
 * hub: OrderResult embeds it, and it embeds a list of ClientOrderOperation.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Command
{
	/// <summary>
	/// Carries four strings under tags 1 to 4. Because each one is required, an empty string is
	/// still written as its key byte followed by a zero length.
	/// </summary>
	[ProtoContract(Name = @"ThirdPartyLoginInfo")]
	[System.Serializable]
	public class ThirdPartyLoginInfo : IExtensible
	{
		private string _LoginType;

		[ProtoMember(1, IsRequired = true, Name = @"LoginType", DataFormat = DataFormat.Default)]
		public string LoginType
		{
			get { return _LoginType; }
			set { _LoginType = value; }
		}


		private string _OpenId;

		[ProtoMember(2, IsRequired = true, Name = @"OpenId", DataFormat = DataFormat.Default)]
		public string OpenId
		{
			get { return _OpenId; }
			set { _OpenId = value; }
		}


		private string _OpenParams;

		[ProtoMember(3, IsRequired = true, Name = @"OpenParams", DataFormat = DataFormat.Default)]
		public string OpenParams
		{
			get { return _OpenParams; }
			set { _OpenParams = value; }
		}


		private string _OpenUserInfo;

		[ProtoMember(4, IsRequired = true, Name = @"OpenUserInfo", DataFormat = DataFormat.Default)]
		public string OpenUserInfo
		{
			get { return _OpenUserInfo; }
			set { _OpenUserInfo = value; }
		}



		/// <summary>
		/// Holds any incoming fields whose tags this class does not declare. It stays null until
		/// the Extensible helper needs it, and it lets those fields be written out again when the
		/// object is reserialized.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// Passes the field by ref so the protobuf-net helper can store a newly created extension
		/// there. With createIfMissing false and nothing stored yet, no storage is created.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Uses tags 1 to 6 and then jumps to 11, so 7 to 10 are free here. A new field must not take a
	/// tag number that a peer still reads with another meaning.
	/// </summary>
	[ProtoContract(Name = @"ContractInfo")]
	[System.Serializable]
	public class ContractInfo : IExtensible
	{
		private string _PartnerName;

		[ProtoMember(1, IsRequired = true, Name = @"PartnerName", DataFormat = DataFormat.Default)]
		public string PartnerName
		{
			get { return _PartnerName; }
			set { _PartnerName = value; }
		}


		private string _Address;

		[ProtoMember(2, IsRequired = true, Name = @"Address", DataFormat = DataFormat.Default)]
		public string Address
		{
			get { return _Address; }
			set { _Address = value; }
		}


		private string _ContactName;

		[ProtoMember(3, IsRequired = true, Name = @"ContactName", DataFormat = DataFormat.Default)]
		public string ContactName
		{
			get { return _ContactName; }
			set { _ContactName = value; }
		}


		private string _ContactNumber;

		[ProtoMember(4, IsRequired = true, Name = @"ContactNumber", DataFormat = DataFormat.Default)]
		public string ContactNumber
		{
			get { return _ContactNumber; }
			set { _ContactNumber = value; }
		}


		/// <summary>
		/// StoreImgJson and CredImgJson are plain strings: the serializer carries their text as-is
		/// and never parses or checks it as JSON.
		/// </summary>
		private string _StoreImgJson;

		[ProtoMember(5, IsRequired = true, Name = @"StoreImgJson", DataFormat = DataFormat.Default)]
		public string StoreImgJson
		{
			get { return _StoreImgJson; }
			set { _StoreImgJson = value; }
		}


		private string _CredImgJson;

		[ProtoMember(6, IsRequired = true, Name = @"CredImgJson", DataFormat = DataFormat.Default)]
		public string CredImgJson
		{
			get { return _CredImgJson; }
			set { _CredImgJson = value; }
		}


		private string _ContractStatus;

		/// <summary>
		/// Tag 11 with length-delimited wire type gives the one-byte key (11&lt;&lt;3)|2 = 90, or
		/// 0x5A. Tags up to 15 fit a single key byte.
		/// </summary>
		[ProtoMember(11, IsRequired = true, Name = @"ContractStatus", DataFormat = DataFormat.Default)]
		public string ContractStatus
		{
			get { return _ContractStatus; }
			set { _ContractStatus = value; }
		}



		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Message for placing an order: identifiers, customer fields, note, photo list, client time,
	/// detail text and an order type. The tags run 1 to 11, then 18 and 20.
	/// </summary>
	[ProtoContract(Name = @"OrderReq")]
	[System.Serializable]
	public class OrderReq : IExtensible
	{
		private string _CarId;

		[ProtoMember(1, IsRequired = true, Name = @"CarId", DataFormat = DataFormat.Default)]
		public string CarId
		{
			get { return _CarId; }
			set { _CarId = value; }
		}


		private string _ProductId;

		[ProtoMember(2, IsRequired = true, Name = @"ProductId", DataFormat = DataFormat.Default)]
		public string ProductId
		{
			get { return _ProductId; }
			set { _ProductId = value; }
		}


		private int _ServiceId;

		/// <summary>
		/// A varint: a ServiceId of 0 is still sent because the field is required, giving bytes
		/// 0x18 0x00 (key (3&lt;&lt;3)|0 = 24). A negative value takes ten bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"ServiceId", DataFormat = DataFormat.TwosComplement)]
		public int ServiceId
		{
			get { return _ServiceId; }
			set { _ServiceId = value; }
		}


		/// <summary>
		/// The list is readonly and has no setter, so it is never null. protobuf-net adds each
		/// repeated tag-4 entry to this existing list. Deserializing into an instance that already
		/// holds items appends rather than replaces. An empty list writes nothing.
		/// </summary>
		private readonly List<string> _PackageIds = new List<string>();

		[ProtoMember(4, Name = @"PackageIds", DataFormat = DataFormat.Default)]
		public List<string> PackageIds
		{
			get { return _PackageIds; }

		}


		private string _CustomerName;

		[ProtoMember(5, IsRequired = true, Name = @"CustomerName", DataFormat = DataFormat.Default)]
		public string CustomerName
		{
			get { return _CustomerName; }
			set { _CustomerName = value; }
		}


		private string _CustomerCarNumber;

		[ProtoMember(6, IsRequired = true, Name = @"CustomerCarNumber", DataFormat = DataFormat.Default)]
		public string CustomerCarNumber
		{
			get { return _CustomerCarNumber; }
			set { _CustomerCarNumber = value; }
		}


		private string _CustomerPhone;

		[ProtoMember(7, IsRequired = true, Name = @"CustomerPhone", DataFormat = DataFormat.Default)]
		public string CustomerPhone
		{
			get { return _CustomerPhone; }
			set { _CustomerPhone = value; }
		}


		private string _CustomerCarId;

		[ProtoMember(8, IsRequired = true, Name = @"CustomerCarId", DataFormat = DataFormat.Default)]
		public string CustomerCarId
		{
			get { return _CustomerCarId; }
			set { _CustomerCarId = value; }
		}


		private string _Note;

		[ProtoMember(9, IsRequired = true, Name = @"Note", DataFormat = DataFormat.Default)]
		public string Note
		{
			get { return _Note; }
			set { _Note = value; }
		}


		/// <summary>
		/// Same repeated-string pattern as PackageIds under tag 10. The order of entries is kept on
		/// the wire.
		/// </summary>
		private readonly List<string> _Photos = new List<string>();

		[ProtoMember(10, Name = @"Photos", DataFormat = DataFormat.Default)]
		public List<string> Photos
		{
			get { return _Photos; }
		}


		private string _ClientOrderTime;

		[ProtoMember(11, IsRequired = true, Name = @"ClientOrderTime", DataFormat = DataFormat.Default)]
		public string ClientOrderTime
		{
			get { return _ClientOrderTime; }
			set { _ClientOrderTime = value; }
		}

		private string _OrderDetailInfo;

		/// <summary>
		/// Tag 18 needs a two-byte key: (18&lt;&lt;3)|2 = 146 encodes as 0x92 0x01. ClientOrderInfo
		/// also uses tag 18 for OrderDetailInfo.
		/// </summary>
		[ProtoMember(18, IsRequired = true, Name = @"OrderDetailInfo", DataFormat = DataFormat.Default)]
		public string OrderDetailInfo
		{
			get { return _OrderDetailInfo; }
			set { _OrderDetailInfo = value; }
		}

		private int _OrderType;

		/// <summary>
		/// Key (20&lt;&lt;3)|0 = 160 encodes as 0xA0 0x01. An OrderType of 3 therefore costs three
		/// bytes: 0xA0 0x01 0x03.
		/// </summary>
		[ProtoMember(20, IsRequired = true, Name = @"OrderType", DataFormat = DataFormat.TwosComplement)]
		public int OrderType
		{
			get { return _OrderType; }
			set { _OrderType = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Reply shape for an order call: a success flag, error text and one nested ClientOrderInfo.
	/// </summary>
	[ProtoContract(Name = @"OrderResult")]
	[System.Serializable]
	public class OrderResult : IExtensible
	{
		private bool _Result;

		/// <summary>
		/// A bool is written as a varint. true under tag 1 becomes 0x08 0x01, and false becomes
		/// 0x08 0x00, which is still sent because the field is required.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"Result", DataFormat = DataFormat.Default)]
		public bool Result
		{
			get { return _Result; }
			set { _Result = value; }
		}


		private string _Err;

		[ProtoMember(2, IsRequired = true, Name = @"Err", DataFormat = DataFormat.Default)]
		public string Err
		{
			get { return _Err; }
			set { _Err = value; }
		}


		private ClientOrderInfo _OrderInfo;

		/// <summary>
		/// Written as a nested length-delimited message: key 0x1A, then the byte length, then
		/// ClientOrderInfo's own encoded fields, whose tags are independent of this class's tags.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"OrderInfo", DataFormat = DataFormat.Default)]
		public ClientOrderInfo OrderInfo
		{
			get { return _OrderInfo; }
			set { _OrderInfo = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The widest message here, with tags 1–9, 11–20, 21–24, 31–35, 41–42 and 45–47. Declaration
	/// order differs from tag order; for example, 21–24 are declared before 11. Moving a property
	/// in the source changes nothing on the wire, but renumbering a tag breaks compatibility with
	/// peers.
	/// </summary>
	[ProtoContract(Name = @"ClientOrderInfo")]
	[System.Serializable]
	public class ClientOrderInfo : IExtensible
	{
		private string _OrderId;

		[ProtoMember(1, IsRequired = true, Name = @"OrderId", DataFormat = DataFormat.Default)]
		public string OrderId
		{
			get { return _OrderId; }
			set { _OrderId = value; }
		}


		private string _OrderTime;

		[ProtoMember(2, IsRequired = true, Name = @"OrderTime", DataFormat = DataFormat.Default)]
		public string OrderTime
		{
			get { return _OrderTime; }
			set { _OrderTime = value; }
		}


		private string _CarInfo;

		[ProtoMember(3, IsRequired = true, Name = @"CarInfo", DataFormat = DataFormat.Default)]
		public string CarInfo
		{
			get { return _CarInfo; }
			set { _CarInfo = value; }
		}


		private string _ProductInfo;

		[ProtoMember(4, IsRequired = true, Name = @"ProductInfo", DataFormat = DataFormat.Default)]
		public string ProductInfo
		{
			get { return _ProductInfo; }
			set { _ProductInfo = value; }
		}


		private double _Price;

		[ProtoMember(5, IsRequired = true, Name = @"Price", DataFormat = DataFormat.TwosComplement)]
		public double Price
		{
			get { return _Price; }
			set { _Price = value; }
		}

		private double _PriceShow;
		[ProtoMember(6, IsRequired = true, Name = @"PriceShow", DataFormat = DataFormat.TwosComplement)]
		public double PriceShow
		{
			get { return _PriceShow; }
			set { _PriceShow = value; }
		}


		private string _OrderStatus;

		[ProtoMember(7, IsRequired = true, Name = @"OrderStatus", DataFormat = DataFormat.Default)]
		public string OrderStatus
		{
			get { return _OrderStatus; }
			set { _OrderStatus = value; }
		}


		private string _Img;

		[ProtoMember(8, IsRequired = true, Name = @"Img", DataFormat = DataFormat.Default)]
		public string Img
		{
			get { return _Img; }
			set { _Img = value; }
		}


		private string _OrderGuid;

		[ProtoMember(9, IsRequired = true, Name = @"OrderGuid", DataFormat = DataFormat.Default)]
		public string OrderGuid
		{
			get { return _OrderGuid; }
			set { _OrderGuid = value; }
		}


		/// <summary>
		/// PartnerName1, PartnerName2, PartnerPhone1 and PartnerPhone2 take tags 21 to 24. The
		/// matching PartnerAddress1 and PartnerAddress2 sit further on, at 41 and 42.
		/// </summary>
		private string _PartnerName1;

		[ProtoMember(21, IsRequired = true, Name = @"PartnerName1", DataFormat = DataFormat.Default)]
		public string PartnerName1
		{
			get { return _PartnerName1; }
			set { _PartnerName1 = value; }
		}


		private string _PartnerName2;

		[ProtoMember(22, IsRequired = true, Name = @"PartnerName2", DataFormat = DataFormat.Default)]
		public string PartnerName2
		{
			get { return _PartnerName2; }
			set { _PartnerName2 = value; }
		}


		private string _PartnerPhone1;

		[ProtoMember(23, IsRequired = true, Name = @"PartnerPhone1", DataFormat = DataFormat.Default)]
		public string PartnerPhone1
		{
			get { return _PartnerPhone1; }
			set { _PartnerPhone1 = value; }
		}


		private string _PartnerPhone2;

		[ProtoMember(24, IsRequired = true, Name = @"PartnerPhone2", DataFormat = DataFormat.Default)]
		public string PartnerPhone2
		{
			get { return _PartnerPhone2; }
			set { _PartnerPhone2 = value; }
		}


		private string _CustomerName;

		[ProtoMember(11, IsRequired = true, Name = @"CustomerName", DataFormat = DataFormat.Default)]
		public string CustomerName
		{
			get { return _CustomerName; }
			set { _CustomerName = value; }
		}


		private string _CustomerCarNumber;

		[ProtoMember(12, IsRequired = true, Name = @"CustomerCarNumber", DataFormat = DataFormat.Default)]
		public string CustomerCarNumber
		{
			get { return _CustomerCarNumber; }
			set { _CustomerCarNumber = value; }
		}


		private string _CustomerPhone;

		[ProtoMember(13, IsRequired = true, Name = @"CustomerPhone", DataFormat = DataFormat.Default)]
		public string CustomerPhone
		{
			get { return _CustomerPhone; }
			set { _CustomerPhone = value; }
		}


		private string _CustomerCarId;

		[ProtoMember(14, IsRequired = true, Name = @"CustomerCarId", DataFormat = DataFormat.Default)]
		public string CustomerCarId
		{
			get { return _CustomerCarId; }
			set { _CustomerCarId = value; }
		}


		private string _Note;

		[ProtoMember(15, IsRequired = true, Name = @"Note", DataFormat = DataFormat.Default)]
		public string Note
		{
			get { return _Note; }
			set { _Note = value; }
		}


		/// <summary>
		/// Repeated string under tag 16. Like the other getter-only lists, it is created with the
		/// object and filled in place.
		/// </summary>
		private readonly List<string> _Photos = new List<string>();

		[ProtoMember(16, Name = @"Photos", DataFormat = DataFormat.Default)]
		public List<string> Photos
		{
			get { return _Photos; }
		}


		private string _ServiceTypeId;

		[ProtoMember(17, IsRequired = true, Name = @"ServiceTypeId", DataFormat = DataFormat.Default)]
		public string ServiceTypeId
		{
			get { return _ServiceTypeId; }
			set { _ServiceTypeId = value; }
		}


		private string _OrderDetailInfo;

		[ProtoMember(18, IsRequired = true, Name = @"OrderDetailInfo", DataFormat = DataFormat.Default)]
		public string OrderDetailInfo
		{
			get { return _OrderDetailInfo; }
			set { _OrderDetailInfo = value; }
		}


		/// <summary>
		/// Each ClientOrderOperation is written as its own length-delimited entry with key
		/// (19&lt;&lt;3)|2 = 154, or 0x9A 0x01. Entries come back in the order they were sent.
		/// </summary>
		private readonly List<ClientOrderOperation> _Operations = new List<ClientOrderOperation>();

		[ProtoMember(19, Name = @"Operations", DataFormat = DataFormat.Default)]
		public List<ClientOrderOperation> Operations
		{
			get { return _Operations; }
		}


		private string _OrderShowStatus;

		[ProtoMember(20, IsRequired = true, Name = @"OrderShowStatus", DataFormat = DataFormat.Default)]
		public string OrderShowStatus
		{
			get { return _OrderShowStatus; }
			set { _OrderShowStatus = value; }
		}

		private string _ClientReqTime;

		/// <summary>
		/// Tags 31 and above need two-byte keys: (31&lt;&lt;3)|2 = 250 encodes as 0xFA 0x01.
		/// </summary>
		[ProtoMember(31, IsRequired = true, Name = @"ClientReqTime", DataFormat = DataFormat.Default)]
		public string ClientReqTime
		{
			get { return _ClientReqTime; }
			set { _ClientReqTime = value; }
		}


		private string _ServiceTime;

		[ProtoMember(32, IsRequired = true, Name = @"ServiceTime", DataFormat = DataFormat.Default)]
		public string ServiceTime
		{
			get { return _ServiceTime; }
			set { _ServiceTime = value; }
		}


		/// <summary>
		/// Held as text, not as a number. The class does no parsing or range check, so any
		/// conversion is left to code that reads it.
		/// </summary>
		private string _ServiceDayCount;

		[ProtoMember(33, IsRequired = true, Name = @"ServiceDayCount", DataFormat = DataFormat.Default)]
		public string ServiceDayCount
		{
			get { return _ServiceDayCount; }
			set { _ServiceDayCount = value; }
		}


		private string _ExpressCompany;

		[ProtoMember(34, IsRequired = true, Name = @"ExpressCompany", DataFormat = DataFormat.Default)]
		public string ExpressCompany
		{
			get { return _ExpressCompany; }
			set { _ExpressCompany = value; }
		}


		private string _ExpressNum;

		[ProtoMember(35, IsRequired = true, Name = @"ExpressNum", DataFormat = DataFormat.Default)]
		public string ExpressNum
		{
			get { return _ExpressNum; }
			set { _ExpressNum = value; }
		}


		private string _PartnerAddress1;

		[ProtoMember(41, IsRequired = true, Name = @"PartnerAddress1", DataFormat = DataFormat.Default)]
		public string PartnerAddress1
		{
			get { return _PartnerAddress1; }
			set { _PartnerAddress1 = value; }
		}


		private string _PartnerAddress2;

		[ProtoMember(42, IsRequired = true, Name = @"PartnerAddress2", DataFormat = DataFormat.Default)]
		public string PartnerAddress2
		{
			get { return _PartnerAddress2; }
			set { _PartnerAddress2 = value; }
		}

		private int _UnreadRemark;

		/// <summary>
		/// An int varint under tag 45, key (45&lt;&lt;3)|0 = 360, encoded as 0xE8 0x02. A count of
		/// 5 takes three bytes.
		/// </summary>
		[ProtoMember(45, IsRequired = true, Name = @"UnreadRemark", DataFormat = DataFormat.TwosComplement)]
		public int UnreadRemark
		{
			get { return _UnreadRemark; }
			set { _UnreadRemark = value; }
		}


		private float _ServicePrice;

		/// <summary>
		/// FixedSize writes a float as four little-endian IEEE bytes after the key (46&lt;&lt;3)|5
		/// = 373 (0xF5 0x02). Because the field is required, that is seven bytes even for 0.
		/// ProductPrice at tag 47 works the same way.
		/// </summary>
		[ProtoMember(46, IsRequired = true, Name = @"ServicePrice", DataFormat = DataFormat.FixedSize)]
		public float ServicePrice
		{
			get { return _ServicePrice; }
			set { _ServicePrice = value; }
		}


		private float _ProductPrice;

		[ProtoMember(47, IsRequired = true, Name = @"ProductPrice", DataFormat = DataFormat.FixedSize)]
		public float ProductPrice
		{
			get { return _ProductPrice; }
			set { _ProductPrice = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Request carrying an OrderId together with a service time, a day count as text and a
	/// ChangeMoney adjustment.
	/// </summary>
	[ProtoContract(Name = @"OrderSetService")]
	[System.Serializable]
	public class OrderSetService : IExtensible
	{
		private string _OrderId;

		[ProtoMember(1, IsRequired = true, Name = @"OrderId", DataFormat = DataFormat.Default)]
		public string OrderId
		{
			get { return _OrderId; }
			set { _OrderId = value; }
		}


		private string _ServiceTime;

		[ProtoMember(2, IsRequired = true, Name = @"ServiceTime", DataFormat = DataFormat.Default)]
		public string ServiceTime
		{
			get { return _ServiceTime; }
			set { _ServiceTime = value; }
		}


		private string _ServiceDayCount;

		[ProtoMember(3, IsRequired = true, Name = @"ServiceDayCount", DataFormat = DataFormat.Default)]
		public string ServiceDayCount
		{
			get { return _ServiceDayCount; }
			set { _ServiceDayCount = value; }
		}


		private float _ChangeMoney;

		/// <summary>
		/// A 32-bit float keeps about seven significant digits. Near 100000 its step is 0.0078125,
		/// so 123456.78 is stored as 123456.78125.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"ChangeMoney", DataFormat = DataFormat.FixedSize)]
		public float ChangeMoney
		{
			get { return _ChangeMoney; }
			set { _ChangeMoney = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Shares OrderSetService's layout for tags 1 and 4, OrderId and ChangeMoney, but carries
	/// ExpressCompany and ExpressNum under tags 2 and 3 instead of the schedule fields.
	/// </summary>
	[ProtoContract(Name = @"OrderSetProduct")]
	[System.Serializable]
	public class OrderSetProduct : IExtensible
	{
		private string _OrderId;

		[ProtoMember(1, IsRequired = true, Name = @"OrderId", DataFormat = DataFormat.Default)]
		public string OrderId
		{
			get { return _OrderId; }
			set { _OrderId = value; }
		}


		private string _ExpressCompany;

		[ProtoMember(2, IsRequired = true, Name = @"ExpressCompany", DataFormat = DataFormat.Default)]
		public string ExpressCompany
		{
			get { return _ExpressCompany; }
			set { _ExpressCompany = value; }
		}


		private string _ExpressNum;

		[ProtoMember(3, IsRequired = true, Name = @"ExpressNum", DataFormat = DataFormat.Default)]
		public string ExpressNum
		{
			get { return _ExpressNum; }
			set { _ExpressNum = value; }
		}


		private float _ChangeMoney;

		[ProtoMember(4, IsRequired = true, Name = @"ChangeMoney", DataFormat = DataFormat.FixedSize)]
		public float ChangeMoney
		{
			get { return _ChangeMoney; }
			set { _ChangeMoney = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// One element of ClientOrderInfo.Operations: the Oper value, an amount, OperName, WorkFlowId
	/// and the ChangePrice flag.
	/// </summary>
	[ProtoContract(Name = @"ClientOrderOperation")]
	[System.Serializable]
	public class ClientOrderOperation : IExtensible
	{
		private EnumOrderOperation _Oper;

		/// <summary>
		/// The enum travels as its underlying integer in a varint. Renumbering members of
		/// EnumOrderOperation changes what both ends read for the same bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"Oper", DataFormat = DataFormat.TwosComplement)]
		public EnumOrderOperation Oper
		{
			get { return _Oper; }
			set { _Oper = value; }
		}


		/// <summary>
		/// Uses the same fixed four-byte float encoding as the price fields, so it has the same
		/// seven-digit precision limit.
		/// </summary>
		private float _Money;
		[ProtoMember(2, IsRequired = true, Name = @"Money", DataFormat = DataFormat.FixedSize)]
		public float Money
		{
			get { return _Money; }
			set { _Money = value; }
		}


		private string _OperName;
		[ProtoMember(3, IsRequired = true, Name = @"OperName", DataFormat = DataFormat.Default)]
		public string OperName
		{
			get { return _OperName; }
			set { _OperName = value; }
		}


		private string _WorkFlowId;
		[ProtoMember(4, IsRequired = true, Name = @"WorkFlowId", DataFormat = DataFormat.Default)]
		public string WorkFlowId
		{
			get { return _WorkFlowId; }
			set { _WorkFlowId = value; }
		}


		/// <summary>
		/// A required bool under tag 5, so false is still sent as 0x28 0x00.
		/// </summary>
		private bool _ChangePrice;
		[ProtoMember(5, IsRequired = true, Name = @"ChangePrice", DataFormat = DataFormat.Default)]
		public bool ChangePrice
		{
			get { return _ChangePrice; }
			set { _ChangePrice = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds SendName, a repeated Imgs list, CreateTime and Msg, with all the strings carried
	/// unparsed.
	/// </summary>
	[ProtoContract(Name = @"OrderNoteInfo")]
	[System.Serializable]
	public class OrderNoteInfo : IExtensible
	{
		private string _SendName;

		[ProtoMember(1, IsRequired = true, Name = @"SendName", DataFormat = DataFormat.Default)]
		public string SendName
		{
			get { return _SendName; }
			set { _SendName = value; }
		}


		/// <summary>
		/// Repeated string under tag 2, filled in place and never null. An OrderNoteInfo with no
		/// images writes no tag-2 entries at all.
		/// </summary>
		private readonly List<string> _Imgs = new List<string>();

		[ProtoMember(2, Name = @"Imgs", DataFormat = DataFormat.Default)]
		public List<string> Imgs
		{
			get { return _Imgs; }

		}


		private string _CreateTime;

		[ProtoMember(3, IsRequired = true, Name = @"CreateTime", DataFormat = DataFormat.Default)]
		public string CreateTime
		{
			get { return _CreateTime; }
			set { _CreateTime = value; }
		}


		private string _Msg;

		[ProtoMember(4, IsRequired = true, Name = @"Msg", DataFormat = DataFormat.Default)]
		public string Msg
		{
			get { return _Msg; }
			set { _Msg = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Pairs an OrderId with Note text and a single Img string. Unlike OrderNoteInfo, which has a
	/// list, it carries only one Img.
	/// </summary>
	[ProtoContract(Name = @"ClientOrderNoteReq")]
	[System.Serializable]
	public class ClientOrderNoteReq : IExtensible
	{
		private string _OrderId;

		[ProtoMember(1, IsRequired = true, Name = @"OrderId", DataFormat = DataFormat.Default)]
		public string OrderId
		{
			get { return _OrderId; }
			set { _OrderId = value; }
		}


		private string _Note;

		[ProtoMember(2, IsRequired = true, Name = @"Note", DataFormat = DataFormat.Default)]
		public string Note
		{
			get { return _Note; }
			set { _Note = value; }
		}


		private string _Img;

		[ProtoMember(3, IsRequired = true, Name = @"Img", DataFormat = DataFormat.Default)]
		public string Img
		{
			get { return _Img; }
			set { _Img = value; }
		}

		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Sends an Id with raw image bytes, so message size grows with the images and the whole
	/// message is built in memory.
	/// </summary>
	[ProtoContract(Name = @"ClientOrderPhotoReq")]
	[System.Serializable]
	public class ClientOrderPhotoReq : IExtensible
	{
		private string _Id;

		[ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.Default)]
		public string Id
		{
			get { return _Id; }
			set { _Id = value; }
		}


		/// <summary>
		/// Each byte array is one length-delimited tag-2 entry. A 1000-byte image costs key 0x12, a
		/// two-byte length (1000 encodes as 0xE8 0x07) and then the 1000 bytes.
		/// </summary>
		private readonly List<byte[]> _ImgBytes = new List<byte[]>();

		[ProtoMember(2, Name = @"ImgBytes", DataFormat = DataFormat.Default)]
		public List<byte[]> ImgBytes
		{
			get { return _ImgBytes; }
		}


        /// <summary>
        /// Same lazily created store for unknown fields as in the other contracts, so they survive
        /// a read-then-write of this request.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
