using ProtoBuf;

namespace Command
{
    [ProtoContract(Name = @"EnumOrderOperation")]
    public enum EnumOrderOperation
    {
        [ProtoEnum(Name = @"(pb0) Confirmed", Value = 1)]
        Confirmed = 1,
        [ProtoEnum(Name = @"(pb1) Confirming", Value = 2)]
        Confirming = 2,
        [ProtoEnum(Name = @"(pb2) CannotPayment", Value = 3)]
        CannotPayment = 3,
        [ProtoEnum(Name = @"(pb3) Cancel", Value = 4)]
        Cancel = 4,
        [ProtoEnum(Name = @"(pb4) NotPay", Value = 5)]
        NotPay = 5,
        [ProtoEnum(Name = @"(pb5) Payment", Value = 6)]
        Payment = 6
    }
}
