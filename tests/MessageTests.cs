/*
 * Checks ProtoModelSerializer, the program's protobuf-net TypeModel, on the Command messages:
 * LoginResult and QueryOrderResult must survive a write and read, their bytes must equal those of
 * a new RuntimeTypeModel, and fields the model does not know must be written back as read. Write
 * and Read work through any TypeModel with a MemoryStream, so both models share the same helpers.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Command;
using ProtoBuf.Meta;
using Xunit;

public class MessageTests
{
    static byte[] Write(TypeModel model, object obj)
    {
        var ms = new MemoryStream();
        model.Serialize(ms, obj);
        return ms.ToArray();
    }

    static T Read<T>(TypeModel model, byte[] data)
    {
        // With null as the existing value, protobuf-net builds a new T from the stream.
        return (T)model.Deserialize(new MemoryStream(data), null, typeof(T));
    }

    static QueryOrderResult Orders()
    {
        var order = new ClientOrderInfo { OrderId = "A1", Price = 1200.5, CustomerName = "Li", OrderStatus = "WaitPay" };
        order.Photos.Add("p1.jpg");
        order.Operations.Add(new ClientOrderOperation { Oper = EnumOrderOperation.Cancel, Money = 3.5f, OperName = "cancel" });
        var result = new QueryOrderResult();
        result.Orders.Add(order);
        // A second order with only OrderId set checks that a nearly empty entry keeps its place in
        // the repeated list.
        result.Orders.Add(new ClientOrderInfo { OrderId = "A2" });
        return result;
    }

    [Fact]
    public void MessagesRoundTripThroughTheSerializer()
    {
        var model = new ProtoModelSerializer();
        var login = new LoginResult { PartnerId = "7", PartnerName = "Shop", LoginId = "L9", ContractInfo = new ContractInfo() };
        login.RoleCodes.Add("admin");
        var back = Read<LoginResult>(model, Write(model, login));
        Assert.Equal("7", back.PartnerId);
        Assert.Equal("L9", back.LoginId);
        Assert.Equal(new[] { "admin" }, back.RoleCodes);
        Assert.NotNull(back.ContractInfo);

        var orders = Read<QueryOrderResult>(model, Write(model, Orders()));
        Assert.Equal(new[] { "A1", "A2" }, orders.Orders.Select(o => o.OrderId));
        Assert.Equal(1200.5, orders.Orders[0].Price);
        Assert.Equal("p1.jpg", orders.Orders[0].Photos.Single());
        var op = orders.Orders[0].Operations.Single();
        Assert.Equal(EnumOrderOperation.Cancel, op.Oper);
        Assert.Equal(3.5f, op.Money);
    }

    [Fact]
    public void BytesMatchTheRuntimeModel()
    {
        // Equal bytes for the same messages mean both models write the same field numbers, wire
        // types and field order.
        Assert.Equal(Write(RuntimeTypeModel.Create(), Orders()), Write(new ProtoModelSerializer(), Orders()));
    }

    [Fact]
    public void UnknownFieldsAreKeptAndWrittenBack()
    {
        var model = new ProtoModelSerializer();
        // Extra bytes are appended after a valid LoginResult; reading and writing again must give
        // the whole input back, so the read object has to carry the unknown field and write it
        // after the known ones.
        var bytes = Write(model, new LoginResult { PartnerId = "7", LoginId = "L9" }).Concat(new byte[] { 0x90, 0x03, 0x07 }).ToArray();
        Assert.Equal(bytes, Write(model, Read<LoginResult>(model, bytes)));
    }
}
