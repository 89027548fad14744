// Stand-in back-end's state: accounts, catalogue, products, orders, notes and market items, seeded
// from data/seed.json and changed by the requests.
using System.Collections.Generic;
using System.Linq;
using Command;

namespace Server
{
    public class State
    {
        public List<Partner> Accounts = new List<Partner>();
        public List<CarBrand> Brands = new List<CarBrand>();
        public List<Car> Cars = new List<Car>();
        public Dictionary<string, List<CarProductInfo>> Products = new Dictionary<string, List<CarProductInfo>>();
        public List<ProductLine> ProductLines = new List<ProductLine>();
        public List<ProductImgs<Product1Imgs>> Product1Imgs = new List<ProductImgs<Product1Imgs>>();
        public List<ProductImgs<Product2Imgs>> Product2Imgs = new List<ProductImgs<Product2Imgs>>();
        public List<ProductImgs<Product3Imgs>> Product3Imgs = new List<ProductImgs<Product3Imgs>>();
        public List<ProductPackage> Packages = new List<ProductPackage>();
        public List<CarPartImg> PartImgs = new List<CarPartImg>();
        public double BasePrice;
        public Dictionary<string, int> ShowCases = new Dictionary<string, int>();
        public List<string> Models = new List<string>();
        public Dictionary<string, int> ModelVersions = new Dictionary<string, int>();
        public int VersionCode;
        public List<MarketType> MarketTypes = new List<MarketType>();
        public List<MarketEntry> MarketItems = new List<MarketEntry>();
        public Dictionary<string, List<string>> MarketDictionary = new Dictionary<string, List<string>>();
        public List<Order> Orders = new List<Order>();
        public List<OrderNote> Notes = new List<OrderNote>();

        public Dictionary<string, string> Sessions = new Dictionary<string, string>();
        public Dictionary<string, string> Codes = new Dictionary<string, string>();
        public Dictionary<string, string> Devices = new Dictionary<string, string>();
        public Dictionary<string, int> Uploads = new Dictionary<string, int>();
        public Dictionary<string, string> PrePays = new Dictionary<string, string>();
    }

    public class Partner
    {
        public string Account, Pass, Mobile, PartnerId, PartnerName, LoginId, WxCode, Contract, Address = "", Province = "", City = "", County = "";
        /// <summary>The store contract's state (submit, process, reject, re-submit, ok); null: none sent.</summary>
        public string ContractStatus, ContactName;
        public double Money;
        public List<string> RoleCodes = new List<string>();

        public LoginResult ToLoginResult()
        {
            var r = new LoginResult
            {
                PartnerId = PartnerId, PartnerName = PartnerName, LoginId = LoginId, LoginAccount = Account, Contact = Mobile, Pass = Pass,
                Address = Address, Province = Province, City = City, County = County,
                ContractInfo = ContractStatus == null ? null : new ContractInfo { PartnerName = PartnerName, ContractStatus = ContractStatus, Address = Address, ContactName = ContactName, ContactNumber = Mobile },
            };
            r.RoleCodes.AddRange(RoleCodes);
            if (WxCode != null) r.ThirdPartyInfo.Add(new ThirdPartyLoginInfo { LoginType = "wx", OpenId = WxCode });
            return r;
        }
    }

    public class ProductLine
    {
        public string ServiceType, ProductId, BrandName, Name, Icon;
        public List<CarProductInfo> Products = new List<CarProductInfo>();
    }

    public class ProductImgs<T>
    {
        public string ProductId;
        public T Imgs;
    }

    public class MarketType
    {
        public string Type, TypeId;
        public int ClassId;
    }

    public class MarketEntry
    {
        public int Id, Module, Price;
        public string PartnerId, PartnerName, P0, P1, P2, P3, P4, P5, About, ContactNumber, ImgJson, TypeId;
        public bool IsSale;
        public long CreateTime, UpdateTime;

        public MarketItemV2 ToMessage()
        {
            return new MarketItemV2
            {
                Id = Id, PartnerId = PartnerId, PartnerName = PartnerName, Module = Module, P0 = P0, P1 = P1, P2 = P2, P3 = P3, P4 = P4, P5 = P5,
                About = About, ContactNumber = ContactNumber, ImgJson = ImgJson, Price = Price.ToString(), IsSale = IsSale,
                CreateTime = CreateTime, UpdateTime = UpdateTime,
            };
        }
    }

    public class OrderNote
    {
        public string OrderId, Note, Img, SendName, CreateTime;
    }

    public class Order
    {
        public string OrderGuid, OrderId, OrderTime, CarInfo, ProductInfo, ServiceTypeId, Status;
        public string CustomerName, CustomerPhone, CustomerCarNumber, CustomerCarId, Note, OrderDetailInfo, ClientReqTime;
        public string ServiceTime, ServiceDayCount, ExpressCompany, ExpressNum, Partner1, Partner2;
        public double Price;
        public List<string> Photos = new List<string>();

        /// <summary>The provider may set the price of an accepted order that is not paid yet.</summary>
        public bool PriceOpen { get { return Status == "Accepted"; } }

        static readonly Dictionary<string, string> Shown = new Dictionary<string, string>
        {
            { "Submitted", "待接单" }, { "Accepted", "已接单" }, { "Declined", "已拒绝" }, { "Cancelled", "已取消" }, { "Paid", "已支付" },
        };

        /// <summary>The order as the given role sees it, with the steps that role may take now.</summary>
        public ClientOrderInfo ToMessage(State state, string role)
        {
            var p1 = state.Accounts.FirstOrDefault(a => a.PartnerId == Partner1);
            var p2 = state.Accounts.FirstOrDefault(a => a.PartnerId == Partner2);
            var m = new ClientOrderInfo
            {
                OrderId = OrderId, OrderGuid = OrderGuid, OrderTime = OrderTime, CarInfo = CarInfo, ProductInfo = ProductInfo,
                Price = Price, PriceShow = Price, OrderStatus = Status, OrderShowStatus = Shown[Status], ServiceTypeId = ServiceTypeId,
                CustomerName = CustomerName, CustomerPhone = CustomerPhone, CustomerCarNumber = CustomerCarNumber, CustomerCarId = CustomerCarId,
                Note = Note, OrderDetailInfo = OrderDetailInfo, ClientReqTime = ClientReqTime, ServiceTime = ServiceTime,
                ServiceDayCount = ServiceDayCount, ExpressCompany = ExpressCompany, ExpressNum = ExpressNum, Img = "",
                PartnerName1 = p1?.PartnerName, PartnerPhone1 = p1?.Mobile, PartnerName2 = p2?.PartnerName, PartnerPhone2 = p2?.Mobile,
                PartnerAddress1 = p1?.Address, PartnerAddress2 = p2?.Address,
                UnreadRemark = state.Notes.Count(n => n.OrderId == OrderGuid), ServicePrice = (float)Price,
            };
            m.Photos.AddRange(Photos);
            void Op(EnumOrderOperation op, string name) { m.Operations.Add(new ClientOrderOperation { Oper = op, OperName = name, Money = (float)Price, WorkFlowId = OrderGuid }); }
            if (role == "ST")
            {
                if (Status == "Accepted") Op(EnumOrderOperation.WaitPay, "支付");
                if (Status == "Submitted" || Status == "Accepted") Op(EnumOrderOperation.Cancel, "取消");
            }
            else if (role == "SP")
            {
                if (Status == "Submitted") { Op(EnumOrderOperation.Accept, "接单"); Op(EnumOrderOperation.Decline, "拒绝"); }
                if (Status == "Accepted" || Status == "Paid") { Op(EnumOrderOperation.SetServiceTime, "设置服务"); m.Operations.Last().ChangePrice = PriceOpen; }
            }
            else if (role == "PP" && (Status == "Accepted" || Status == "Paid")) Op(EnumOrderOperation.SetProductTime, "发货");
            return m;
        }
    }
}
