// Stand-in for the shop's back-end: the endpoints that the program calls, answered from state in
// memory seeded from data/seed.json, and the files under www/ at the paths the program builds.
// Replies are protobuf (the program's own Command classes through ProtoModelSerializer), JSON or
// text, as each caller reads them. SMS codes are printed on the console. WeChat sign-in logs in
// the account that bound the code; payment always answers unpaid.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Command;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    public class ShopServer : IDisposable
    {
        static readonly ProtoModelSerializer Serializer = new ProtoModelSerializer();
        readonly HttpListener listener = new HttpListener();
        readonly string root;
        readonly object gate = new object();
        public readonly State State;

        public ShopServer(int port, string folder = null)
        {
            root = folder ?? AppContext.BaseDirectory;
            State = JsonConvert.DeserializeObject<State>(File.ReadAllText(Path.Combine(root, "data", "seed.json")));
            Port = port == 0 ? FreePort() : port;
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        }

        public int Port { get; }
        public string Url { get { return "http://127.0.0.1:" + Port; } }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { listener.Close(); }

        class Reply
        {
            public int Status = 200;
            public byte[] Body = new byte[0];
            public string Type = "text/plain; charset=utf-8";
            public bool Protobuf;
            public string Cookie;
        }

        static Reply Text(string s, int status = 200) { return new Reply { Body = Encoding.UTF8.GetBytes(s), Status = status }; }
        static Reply Json(object o) { return new Reply { Body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(o)), Type = "application/json" }; }

        static Reply Proto(object message)
        {
            var model = Serializer.IsDefined(message.GetType()) ? (ProtoBuf.Meta.TypeModel)Serializer : ProtoBuf.Meta.RuntimeTypeModel.Default;
            var ms = new MemoryStream();
            model.Serialize(ms, message);
            return new Reply { Body = ms.ToArray(), Protobuf = true, Type = "application/octet-stream" };
        }

        void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            Reply reply;
            try
            {
                var body = new MemoryStream();
                req.InputStream.CopyTo(body);
                lock (gate) reply = Route(req, body.ToArray());
            }
            catch (Exception e)
            {
                Console.WriteLine("[server] " + e);
                reply = Text(e.Message, 500);
            }
            Console.WriteLine("[server] {0} {1} -> {2}", req.HttpMethod, req.Url.AbsolutePath, reply.Status);
            try { Send(ctx, reply); }
            // The server may be closed while a request is answered; the reply then has nowhere to go.
            catch (Exception e) when (e is ObjectDisposedException || e is HttpListenerException || e is InvalidOperationException) { }
        }

        static void Send(HttpListenerContext ctx, Reply reply)
        {
            var req = ctx.Request;
            var resp = ctx.Response;
            resp.StatusCode = reply.Status;
            resp.ContentType = reply.Type;
            if (reply.Protobuf) resp.Headers["Content-Encoding"] = "protobuf";
            if (reply.Cookie != null) resp.Headers["Set-Cookie"] = reply.Cookie;
            resp.ContentLength64 = reply.Body.Length;
            if (req.HttpMethod != "HEAD") resp.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            resp.Close();
        }

        Reply Route(HttpListenerRequest req, byte[] body)
        {
            var path = Uri.UnescapeDataString(req.Url.AbsolutePath);
            var file = Path.Combine(root, "www", path.TrimStart('/'));
            if ((req.HttpMethod == "GET" || req.HttpMethod == "HEAD") && File.Exists(file))
                return new Reply { Body = File.ReadAllBytes(file), Type = "application/octet-stream" };
            if (path.StartsWith("/p/BSSNewStyle/CarfileImg.ashx"))
                return new Reply { Body = File.ReadAllBytes(Path.Combine(root, "www", "blank.png")), Type = "image/png" };
            var parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 3 || parts[0] != "a") return Text("not found", 404);
            var call = new Call(this, parts[1], parts[2], parts.Skip(3).ToArray(), req, body);
            switch (parts[1])
            {
                case "Login": return Login(call);
                case "Model": return Model(call);
                case "MobileApi":
                case "MobileApiV2": return call.Account == null ? Text("forbidden", 403) : MobileApi(call);
            }
            return Text("not found", 404);
        }

        class Call
        {
            public readonly string Controller, Action;
            public readonly string[] Args;
            public readonly byte[] Body;
            public readonly HttpListenerRequest Request;
            public readonly Partner Account;

            public Call(ShopServer server, string controller, string action, string[] args, HttpListenerRequest req, byte[] body)
            {
                Controller = controller; Action = action; Args = args; Request = req; Body = body;
                // The session cookie comes back as the CookieUnity header (UnityWebRequest) or as a cookie (HttpWebRequest).
                var cookie = (req.Headers["CookieUnity"] ?? "") + ";" + (req.Headers["Cookie"] ?? "");
                var token = cookie.Split(';').Select(s => s.Trim()).Where(s => s.StartsWith(".aspxauth=")).Select(s => s.Substring(10)).FirstOrDefault();
                if (token != null && server.State.Sessions.TryGetValue(token, out var name)) Account = server.State.Accounts.FirstOrDefault(a => a.Account == name);
            }

            public string Arg(int i) { return i < Args.Length ? Args[i] : null; }
            public string Text { get { return Encoding.UTF8.GetString(Body); } }
            public JObject Json { get { return JObject.Parse(Text); } }

            public Dictionary<string, string> Form
            {
                get
                {
                    return Text.Split('&').Where(p => p.Contains('=')).ToDictionary(
                        p => Uri.UnescapeDataString(p.Substring(0, p.IndexOf('=')).Replace('+', ' ')),
                        p => Uri.UnescapeDataString(p.Substring(p.IndexOf('=') + 1).Replace('+', ' ')));
                }
            }
        }

        Reply SignIn(Partner account)
        {
            // Refused: an empty message, which reads as a result without a login id.
            if (account == null) return new Reply { Protobuf = true, Type = "application/octet-stream" };
            var token = Guid.NewGuid().ToString("N");
            State.Sessions[token] = account.Account;
            var reply = Proto(account.ToLoginResult());
            reply.Cookie = ".aspxauth=" + token + "; path=/";
            return reply;
        }

        string NewCode(string mobile)
        {
            var code = new Random().Next(100000, 999999).ToString();
            State.Codes[mobile] = code;
            Console.WriteLine("[sms] code for {0}: {1}", mobile, code);
            return code;
        }

        bool TakeCode(string mobile, string code)
        {
            if (mobile == null || code == null || !State.Codes.TryGetValue(mobile, out var expected) || expected != code) return false;
            State.Codes.Remove(mobile);
            return true;
        }

        Reply Login(Call c)
        {
            switch (c.Action)
            {
                case "Login":
                    {
                        var j = c.Json;
                        return SignIn(State.Accounts.FirstOrDefault(a => a.Account == (string)j["Account"] && a.Pass == (string)j["Pass"]));
                    }
                case "WxLogin":
                    return SignIn(State.Accounts.FirstOrDefault(a => a.WxCode != null && a.WxCode == c.Arg(0)));
                case "RegClientInfo":
                    State.Devices[(string)c.Json["ClientGuid"] ?? ""] = (string)c.Json["Account"];
                    return Text("ok");
                case "VersionIos":
                    return Proto(new ClientUpdateInfo { VersionCode = State.VersionCode, VersionId = State.VersionCode.ToString() });
                case "SendRegCode":
                    if (State.Accounts.Any(a => a.Account == c.Arg(0))) return Text("该手机号已注册", 400);
                    NewCode(c.Arg(0));
                    return Text("ok");
                case "SendResetCode":
                    if (!State.Accounts.Any(a => a.Account == c.Arg(0))) return Text("该手机号未注册", 400);
                    NewCode(c.Arg(0));
                    return Text("ok");
                case "RegAccount":
                case "ResetAccount":
                    {
                        var j = c.Json;
                        var account = (string)j["Account"];
                        if (!TakeCode(account, (string)j["Code"])) return Text("验证码错误", 400);
                        var existing = State.Accounts.FirstOrDefault(a => a.Account == account);
                        if (c.Action == "RegAccount")
                        {
                            if (existing != null) return Text("该手机号已注册", 400);
                            State.Accounts.Add(new Partner { Account = account, Pass = (string)j["Pass"], Mobile = account, PartnerId = Guid.NewGuid().ToString(), LoginId = Guid.NewGuid().ToString(), PartnerName = account, RoleCodes = new List<string> { "ST" } });
                        }
                        else
                        {
                            if (existing == null) return Text("该手机号未注册", 400);
                            existing.Pass = (string)j["Pass"];
                        }
                        return Text("ok");
                    }
                case "BindIosDeviceId":
                    return Text("ok");
                case "MojingLogin":
                    State.Devices[c.Arg(0) ?? ""] = "mojing";
                    return Text("ok");
            }
            return Text("not found", 404);
        }

        Reply Model(Call c)
        {
            if (c.Action != "GetModelCurVersion") return Text("not found", 404);
            var name = c.Form.TryGetValue("name", out var n) ? n : "";
            return State.ModelVersions.TryGetValue(name, out var v) ? Text(v.ToString()) : Text("0");
        }

        Reply MobileApi(Call c)
        {
            var me = c.Account;
            switch (c.Action)
            {
                case "QueryPartnerMoney": return Text(me.Money.ToString("0.##"));
                case "GetModelListV2": return Json(State.Models);
                case "UpdatePass":
                    {
                        var j = c.Json;
                        if ((string)j["OldPass"] != me.Pass) return Text("原密码错误", 400);
                        me.Pass = (string)j["NewPass"];
                        return Text("ok");
                    }
                case "AddPartnerImg":
                case "AddOrderImg":
                case "AddMarketImg":
                    State.Uploads[c.Arg(0) ?? Guid.NewGuid().ToString()] = c.Body.Length;
                    if (c.Action == "AddOrderImg" && c.Arg(1) != null)
                        State.Orders.FirstOrDefault(o => o.OrderGuid == c.Arg(1))?.Photos.Add(c.Arg(0));
                    // A photo sent under an order's id alone is a photo note of that order (OrderDetailWnd).
                    else if (c.Action == "AddOrderImg" && State.Orders.Any(o => o.OrderGuid == c.Arg(0)))
                        AddNote(me, c.Arg(0), "", Guid.NewGuid().ToString("N"));
                    return Text("ok");
                case "AddPartnerContract":
                    me.Contract = c.Text;
                    me.ContractStatus = "submit";
                    return Text("ok");
                case "SendCheckMobileCode":
                    NewCode(c.Form["mobile"]);
                    return Text("ok");
                case "CheckMobile":
                    {
                        var f = c.Form;
                        if (!TakeCode(f["mobile"], f["code"])) return Text("验证码错误", 400);
                        me.Mobile = f["mobile"];
                        me.Pass = f["pass"];
                        return Text("ok");
                    }
                case "BindWx":
                    me.WxCode = c.Form["code"];
                    return Proto(me.ToLoginResult());
                case "RemoveThirdPartyBind":
                    me.WxCode = null;
                    return Text("ok");
                case "AddClientLog": return Text("ok");
                case "GetBrandList": return Proto(Brands(c.Arg(0)));
                case "GetYearList":
                    {
                        var r = new GetYearListResult();
                        r.Years.AddRange(State.Cars.Where(x => x.Brand == c.Arg(0)).Select(x => x.Year).Distinct().OrderByDescending(y => y));
                        return Proto(r);
                    }
                case "GetCarByYearBrand": return Proto(Cars(x => x.Year.ToString() == c.Arg(0) && x.Brand == c.Arg(1)));
                case "GetCarByYearBrandModel": return Proto(Cars(x => x.Year.ToString() == c.Arg(0) && x.Brand == c.Arg(1) && x.Model == c.Arg(2)));
                case "GetCarByBrand": return Proto(Cars(x => x.Brand == c.Arg(0) && Serves(x, c.Arg(1))));
                case "GetCarRepairProductList": return Proto(ProductList(State.Products.TryGetValue("Repair", out var repair) ? repair : new List<CarProductInfo>()));
                case "GetBrandByServiceType":
                    {
                        var r = new GetBrandByServiceTypeResult();
                        r.Products.AddRange(State.ProductLines.Where(p => p.ServiceType == c.Arg(0)).Select(p => new ServiceTypeBrand { BrandName = p.BrandName, Name = p.Name, Icon = p.Icon }));
                        return Proto(r);
                    }
                case "GetCarProductList":
                    return Proto(ProductList(State.ProductLines.Where(p => p.ServiceType == c.Arg(0) && (p.BrandName == c.Arg(1) || p.ProductId == c.Arg(1))).SelectMany(p => p.Products)));
                case "GetCarProduct1List":
                    {
                        var r = new GetCarProduct1ListResult();
                        if (State.Products.TryGetValue(c.Arg(0) ?? "", out var list)) r.Products.AddRange(list);
                        return Proto(r);
                    }
                case "GetPackages": return Proto(Packages(c.Arg(1)));
                case "GetProduct1Imgs":
                    {
                        var r = new GetProduct1ImgsResult();
                        r.Imgs.AddRange(State.Product1Imgs.Where(p => p.ProductId == c.Arg(1)).Select(p => p.Imgs));
                        return Proto(r);
                    }
                case "GetProduct2Imgs":
                    {
                        var r = new GetProduct2ImgsResult();
                        r.Imgs.AddRange(State.Product2Imgs.Where(p => p.ProductId == c.Arg(2)).Select(p => p.Imgs));
                        return Proto(r);
                    }
                case "GetProduct3Imgs":
                    {
                        var r = new GetProduct3ImgsResult();
                        r.Imgs.AddRange(State.Product3Imgs.Where(p => p.ProductId == c.Arg(2)).Select(p => p.Imgs));
                        return Proto(r);
                    }
                case "QueryProductShowCase": return Text((State.ShowCases.TryGetValue(c.Arg(0) ?? "", out var n) ? n : 0).ToString());
                case "GetProductPrice":
                    {
                        var package = State.Packages.FirstOrDefault(p => p.PackageId == c.Args.Last() || p.ProductId == c.Args.Last());
                        return Text(package == null ? "0" : package.Price.ToString("0.##"));
                    }
                case "Order": return Proto(PlaceOrder(me, c.Json));
                case "QueryOrder2":
                    {
                        int page = int.Parse(c.Arg(2) ?? "0"), size = int.Parse(c.Arg(3) ?? "10");
                        return Proto(OrderList(me, c.Arg(0), OrdersOf(me, c.Arg(0)).Where(o => c.Arg(1) == "0" || o.ServiceTypeId == c.Arg(1)).Skip(page * size).Take(size)));
                    }
                case "SearchOrder":
                    return Proto(OrderList(me, "ST", State.Orders.Where(o => (o.Partner1 == me.PartnerId || o.Partner2 == me.PartnerId)
                        && new[] { o.OrderId, o.CustomerName, o.CustomerPhone, o.CustomerCarNumber, o.CarInfo }.Any(s => s != null && s.Contains(c.Arg(0) ?? "")))));
                case "QueryOrder3": return Proto(OrderList(me, c.Arg(1), State.Orders.Where(o => o.OrderGuid == c.Arg(0))));
                case "ConfirmOrder": return Step(me, c.Arg(1), "SP", "Submitted", "Accepted");
                case "RejectAnOrder": return Step(me, c.Arg(1), "SP", "Submitted", "Declined");
                case "CancelOrder": return Step(me, c.Arg(1), "ST", null, "Cancelled");
                case "PrePay":
                    {
                        var id = Guid.NewGuid().ToString("N");
                        State.PrePays[id] = (string)c.Json["OrderId"];
                        return Text(id);
                    }
                case "PrePayCheck": return Text(State.PrePays.ContainsKey(c.Arg(0) ?? "") ? "未支付" : "无此支付");
                case "PayMoney":
                    {
                        var order = FindOrder(c.Form["orderid"]);
                        if (order == null || order.Partner1 != me.PartnerId || order.Status != "Accepted") return Text("订单状态错误", 400);
                        if (me.Money < order.Price) return Text("余额不足", 400);
                        me.Money -= order.Price;
                        order.Status = "Paid";
                        return Text("ok");
                    }
                case "OrderSetService":
                    {
                        var j = c.Json;
                        var order = FindOrder((string)j["OrderId"]);
                        if (order == null) return Text("订单不存在", 400);
                        order.ServiceTime = (string)j["ServiceTime"];
                        order.ServiceDayCount = (string)j["ServiceDayCount"];
                        if (order.PriceOpen) order.Price -= (double?)j["ChangeMoney"] ?? 0; // the client sends old price less new
                        return Text("ok");
                    }
                case "OrderSetProduct":
                    {
                        var j = c.Json;
                        var order = FindOrder((string)j["OrderId"]);
                        if (order == null) return Text("订单不存在", 400);
                        order.ExpressCompany = (string)j["ExpressCompany"];
                        order.ExpressNum = (string)j["ExpressNum"];
                        return Text("ok");
                    }
                case "OrderSetContactInfo":
                    {
                        var f = c.Form;
                        var order = FindOrder(f["orderid"]);
                        if (order == null) return Text("订单不存在", 400);
                        order.CustomerCarId = f["carid"];
                        order.CustomerCarNumber = f["carnum"];
                        order.CustomerName = f["name"];
                        order.CustomerPhone = f["phone"];
                        return Text("ok");
                    }
                case "QueryOrderNote":
                    {
                        var r = new QueryOrderNoteResult();
                        r.Orders.AddRange(State.Notes.Where(n => n.OrderId == c.Arg(0)).Select(n =>
                        {
                            var info = new OrderNoteInfo { SendName = n.SendName, CreateTime = n.CreateTime, Msg = n.Note };
                            if (!string.IsNullOrEmpty(n.Img)) info.Imgs.Add(n.Img);
                            return info;
                        }));
                        return Proto(r);
                    }
                case "AddOrderNote":
                    {
                        var j = c.Json;
                        AddNote(me, (string)j["OrderId"], (string)j["Note"], (string)j["Img"]);
                        return Text("ok");
                    }
                case "QueryMarketType":
                    {
                        var r = new MarketTypes();
                        foreach (var t in State.MarketTypes) { r.Type.Add(t.Type); r.TypeId.Add(t.TypeId); r.ClassId.Add(t.ClassId); }
                        return Proto(r);
                    }
                case "QueryMarketItemByTypeIdV2":
                    return Proto(Market(i => (c.Arg(0) == "null" || i.TypeId == c.Arg(0)) && i.IsSale == (c.Arg(1) == "True")));
                case "SearchMarketV2":
                    return Proto(Market(i => i.IsSale == (c.Arg(1) == "True") && new[] { i.P0, i.P1, i.P2, i.P3, i.P4, i.P5, i.About }.Any(s => s != null && s.Contains(c.Arg(0) ?? ""))));
                case "QueryMarketMyItemsV2": return Proto(Market(i => i.PartnerId == me.PartnerId));
                case "QueryMarketItemV2": return Proto(Market(i => i.Id.ToString() == c.Arg(0)));
                case "QueryMarketProductDictionary":
                    {
                        var key = string.Join("/", c.Args);
                        return Json(State.MarketDictionary.TryGetValue(key, out var list) ? list : new List<string>());
                    }
                case "AddMarketItemV2":
                    {
                        var item = c.Json.ToObject<MarketEntry>();
                        if (string.IsNullOrEmpty(item.P0) || item.Price <= 0) return Text("商品信息不完整", 400);
                        item.Id = State.MarketItems.Count == 0 ? 1 : State.MarketItems.Max(i => i.Id) + 1;
                        item.PartnerId = me.PartnerId;
                        item.PartnerName = me.PartnerName;
                        item.CreateTime = item.UpdateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                        State.MarketItems.Add(item);
                        return Text("ok");
                    }
                case "EditMarketItemV2":
                    {
                        var edit = c.Json.ToObject<MarketEntry>();
                        var item = State.MarketItems.FirstOrDefault(i => i.Id == edit.Id && i.PartnerId == me.PartnerId);
                        if (item == null) return Text("商品不存在", 400);
                        edit.PartnerId = item.PartnerId; edit.PartnerName = item.PartnerName; edit.IsSale = item.IsSale;
                        edit.CreateTime = item.CreateTime; edit.UpdateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                        State.MarketItems[State.MarketItems.IndexOf(item)] = edit;
                        return Text("ok");
                    }
                case "DelMarketItemV2":
                    return Text(State.MarketItems.RemoveAll(i => i.Id.ToString() == c.Arg(0) && i.PartnerId == me.PartnerId) > 0 ? "ok" : "商品不存在");
            }
            return Text("not found", 404);
        }

        static bool Serves(Car car, string serviceType)
        {
            // ServiceStatus bits 4, 8 and 16 are paint, wheels and exhaust (service type 2).
            return serviceType != "2" || (car.ServiceStatus & (4 | 8 | 16)) != 0;
        }

        GetBrandListResult Brands(string serviceType)
        {
            var r = new GetBrandListResult();
            r.Brands.AddRange(State.Brands.Where(b => State.Cars.Any(x => x.Brand == b.Brand && Serves(x, serviceType))));
            return r;
        }

        GetCarByBrandResult Cars(Func<Car, bool> match)
        {
            var r = new GetCarByBrandResult();
            r.Cars.AddRange(State.Cars.Where(match));
            return r;
        }

        static GetCarProductListResult ProductList(IEnumerable<CarProductInfo> products)
        {
            var r = new GetCarProductListResult();
            r.Products.AddRange(products);
            return r;
        }

        PackageInfo Packages(string productId)
        {
            var r = new PackageInfo { BasePrice = State.BasePrice };
            r.Imgs.AddRange(State.PartImgs);
            r.Packages.AddRange(State.Packages.Where(p => p.ProductId == productId));
            return r;
        }

        MarketItemsV2 Market(Func<MarketEntry, bool> match)
        {
            var r = new MarketItemsV2();
            r.Items.AddRange(State.MarketItems.Where(match).Select(i => i.ToMessage()));
            return r;
        }

        OrderResult PlaceOrder(Partner me, JObject j)
        {
            var car = State.Cars.FirstOrDefault(x => x.Id == (string)j["CarId"]);
            if (car == null) return new OrderResult { Result = false, Err = "车型不存在" };
            if (string.IsNullOrWhiteSpace((string)j["CustomerPhone"])) return new OrderResult { Result = false, Err = "请填写客户电话" };
            var product = State.Products.Values.SelectMany(p => p).Concat(State.ProductLines.SelectMany(p => p.Products)).FirstOrDefault(p => p.Id == (string)j["ProductId"]);
            // For paint the client sends the colour's id: the order is named by its material and colour.
            var colour = State.Product1Imgs.SelectMany(p => p.Imgs.Configs.Where(x => x.Id == (string)j["ProductId"]).Select(x => p.Imgs.Material + " " + x.Name)).FirstOrDefault();
            var packages = (j["PackageIds"] as JArray)?.Select(t => (string)t).ToList() ?? new List<string>();
            var provider = State.Accounts.FirstOrDefault(a => a.RoleCodes.Contains("SP")) ?? me;
            var order = new Order
            {
                OrderGuid = Guid.NewGuid().ToString(),
                OrderId = DateTime.Now.ToString("yyyyMMdd") + (State.Orders.Count + 1).ToString("0000"),
                OrderTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                CarInfo = car.BrandCN + " " + car.Model + " " + car.SubModel,
                ProductInfo = product?.Name ?? colour ?? (string)j["ProductId"],
                Price = packages.Sum(id => State.Packages.Where(p => p.PackageId == id).Sum(p => p.Price)),
                ServiceTypeId = ((int?)j["ServiceId"] ?? 0).ToString(),
                CustomerName = (string)j["CustomerName"], CustomerPhone = (string)j["CustomerPhone"],
                CustomerCarNumber = (string)j["CustomerCarNumber"], CustomerCarId = (string)j["CustomerCarId"],
                Note = (string)j["Note"], OrderDetailInfo = (string)j["OrderDetailInfo"], ClientReqTime = (string)j["ClientOrderTime"],
                Partner1 = me.PartnerId, Partner2 = provider.PartnerId, Status = "Submitted",
            };
            order.Photos.AddRange((j["Photos"] as JArray)?.Select(t => (string)t) ?? new string[0]);
            State.Orders.Add(order);
            return new OrderResult { Result = true, OrderInfo = order.ToMessage(State, "ST") };
        }

        void AddNote(Partner me, string orderId, string note, string img)
        {
            State.Notes.Add(new OrderNote { OrderId = orderId, Note = note, Img = img, SendName = me.PartnerName, CreateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm") });
        }

        /// <summary>An order by its guid or its number.</summary>
        Order FindOrder(string id)
        {
            return State.Orders.FirstOrDefault(o => o.OrderGuid == id || o.OrderId == id);
        }

        IEnumerable<Order> OrdersOf(Partner me, string role)
        {
            return State.Orders.Where(o => role == "ST" ? o.Partner1 == me.PartnerId : o.Partner2 == me.PartnerId).Reverse();
        }

        QueryOrderResult OrderList(Partner me, string role, IEnumerable<Order> orders)
        {
            var r = new QueryOrderResult();
            r.Orders.AddRange(orders.Select(o => o.ToMessage(State, role)));
            return r;
        }

        Reply Step(Partner me, string guid, string role, string from, string to)
        {
            var order = State.Orders.FirstOrDefault(o => o.OrderGuid == guid);
            // Each answer as its caller reads it: accepting compares with ok, rejecting and cancelling with "ok";
            // any other text is the refusal's reason, so a refusal is a normal answer too.
            if (order == null) return Text("订单不存在");
            var mine = role == "ST" ? order.Partner1 == me.PartnerId : order.Partner2 == me.PartnerId;
            var open = from == null ? order.Status == "Submitted" || order.Status == "Accepted" : order.Status == from;
            if (!mine || !open) return Text("订单状态错误");
            order.Status = to;
            return Text(to == "Accepted" ? "ok" : "\"ok\"");
        }
    }
}
