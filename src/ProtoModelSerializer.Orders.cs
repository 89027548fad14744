#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtoModelSerializer : TypeModel
{
    private static Command.OrderResult Read(Command.OrderResult obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderResult(), source);
                    obj.Result = source.ReadBoolean();
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderResult(), source);
                    string _Err = source.ReadString();
                    if (_Err != null)
                    {
                        obj.Err = _Err;
                    }
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderResult(), source);
                    Command.ClientOrderInfo _OrderInfo = obj.OrderInfo;
                    SubItemToken _OrderInfo_token = ProtoReader.StartSubItem(source);
                    Command.ClientOrderInfo _OrderInfo_tmp = Read(_OrderInfo, source);
                    ProtoReader.EndSubItem(_OrderInfo_token, source);
                    Command.ClientOrderInfo _ = _OrderInfo_tmp;
                    {
                        if (_ != null)
                        {
                            obj.OrderInfo = _;
                        }
                    }
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderResult(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderResult(), source);
        return obj;
    }

    private static void Write(Command.ClientOrderInfo obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Command.ClientOrderInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.ClientOrderInfo), obj.GetType());
        string _OrderId = obj.OrderId;
        if (_OrderId != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(_OrderId, dest);
        }
        string _OrderTime = obj.OrderTime;
        if (_OrderTime != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(_OrderTime, dest);
        }
        string _CarInfo = obj.CarInfo;
        if (_CarInfo != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(_CarInfo, dest);
        }
        string _ProductInfo = obj.ProductInfo;
        if (_ProductInfo != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(_ProductInfo, dest);
        }
        double _Price = obj.Price;
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(_Price, dest);
        }
        double _PriceShow = obj.PriceShow;
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(_PriceShow, dest);
        }
        string _OrderStatus = obj.OrderStatus;
        if (_OrderStatus != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(_OrderStatus, dest);
        }
        string _Img = obj.Img;
        if (_Img != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(_Img, dest);
        }
        string _OrderGuid = obj.OrderGuid;
        if (_OrderGuid != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(_OrderGuid, dest);
        }
        string _CustomerName = obj.CustomerName;
        if (_CustomerName != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            ProtoWriter.WriteString(_CustomerName, dest);
        }
        string _CustomerCarNumber = obj.CustomerCarNumber;
        if (_CustomerCarNumber != null)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
            ProtoWriter.WriteString(_CustomerCarNumber, dest);
        }
        string _CustomerPhone = obj.CustomerPhone;
        if (_CustomerPhone != null)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
            ProtoWriter.WriteString(_CustomerPhone, dest);
        }
        string _CustomerCarId = obj.CustomerCarId;
        if (_CustomerCarId != null)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
            ProtoWriter.WriteString(_CustomerCarId, dest);
        }
        string _Note = obj.Note;
        if (_Note != null)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
            ProtoWriter.WriteString(_Note, dest);
        }
        List<string> _Photos = obj.Photos;
        if (_Photos != null)
        {
            List<string> list = _Photos;
            foreach (string item in list)
            {
                ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
        }
        string _ServiceTypeId = obj.ServiceTypeId;
        if (_ServiceTypeId != null)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
            ProtoWriter.WriteString(_ServiceTypeId, dest);
        }
        string _OrderDetailInfo = obj.OrderDetailInfo;
        if (_OrderDetailInfo != null)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
            ProtoWriter.WriteString(_OrderDetailInfo, dest);
        }
        List<Command.ClientOrderOperation> _Operations = obj.Operations;
        if (_Operations != null)
        {
            List<Command.ClientOrderOperation> list = _Operations;
            foreach (Command.ClientOrderOperation item in list)
            {
                ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        string _OrderShowStatus = obj.OrderShowStatus;
        if (_OrderShowStatus != null)
        {
            ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
            ProtoWriter.WriteString(_OrderShowStatus, dest);
        }
        string _PartnerName1 = obj.PartnerName1;
        if (_PartnerName1 != null)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
            ProtoWriter.WriteString(_PartnerName1, dest);
        }
        string _PartnerName2 = obj.PartnerName2;
        if (_PartnerName2 != null)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
            ProtoWriter.WriteString(_PartnerName2, dest);
        }
        string _PartnerPhone = obj.PartnerPhone1;
        if (_PartnerPhone != null)
        {
            ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
            ProtoWriter.WriteString(_PartnerPhone, dest);
        }
        string _PartnerPhone2 = obj.PartnerPhone2;
        if (_PartnerPhone2 != null)
        {
            ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
            ProtoWriter.WriteString(_PartnerPhone2, dest);
        }
        string _ClientReqTime = obj.ClientReqTime;
        if (_ClientReqTime != null)
        {
            ProtoWriter.WriteFieldHeader(31, WireType.String, dest);
            ProtoWriter.WriteString(_ClientReqTime, dest);
        }
        string _ServiceTime = obj.ServiceTime;
        if (_ServiceTime != null)
        {
            ProtoWriter.WriteFieldHeader(32, WireType.String, dest);
            ProtoWriter.WriteString(_ServiceTime, dest);
        }
        string _ServiceDayCount = obj.ServiceDayCount;
        if (_ServiceDayCount != null)
        {
            ProtoWriter.WriteFieldHeader(33, WireType.String, dest);
            ProtoWriter.WriteString(_ServiceDayCount, dest);
        }
        string _ExpressCompany = obj.ExpressCompany;
        if (_ExpressCompany != null)
        {
            ProtoWriter.WriteFieldHeader(34, WireType.String, dest);
            ProtoWriter.WriteString(_ExpressCompany, dest);
        }
        string _ExpressNum = obj.ExpressNum;
        if (_ExpressNum != null)
        {
            ProtoWriter.WriteFieldHeader(35, WireType.String, dest);
            ProtoWriter.WriteString(_ExpressNum, dest);
        }
        string _PartnerAddress1 = obj.PartnerAddress1;
        if (_PartnerAddress1 != null)
        {
            ProtoWriter.WriteFieldHeader(41, WireType.String, dest);
            ProtoWriter.WriteString(_PartnerAddress1, dest);
        }
        string _PartnerAddress2 = obj.PartnerAddress2;
        if (_PartnerAddress2 != null)
        {
            ProtoWriter.WriteFieldHeader(42, WireType.String, dest);
            ProtoWriter.WriteString(_PartnerAddress2, dest);
        }
        int _UnreadRemark = obj.UnreadRemark;
        {
            ProtoWriter.WriteFieldHeader(45, WireType.Variant, dest);
            ProtoWriter.WriteInt32(_UnreadRemark, dest);
        }
        float _ServicePrice = obj.ServicePrice;
        {
            ProtoWriter.WriteFieldHeader(46, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(_ServicePrice, dest);
        }
        float _ProductPrice = obj.ProductPrice;
        {
            ProtoWriter.WriteFieldHeader(47, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(_ProductPrice, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static Command.ClientOrderInfo Read(Command.ClientOrderInfo obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _OrderId = source.ReadString();
                    if (_OrderId != null)
                    {
                        obj.OrderId = _OrderId;
                    }
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _OrderTime = source.ReadString();
                    if (_OrderTime != null)
                    {
                        obj.OrderTime = _OrderTime;
                    }
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _CarInfo = source.ReadString();
                    if (_CarInfo != null)
                    {
                        obj.CarInfo = _CarInfo;
                    }
                    break;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _ProductInfo = source.ReadString();
                    if (_ProductInfo != null)
                    {
                        obj.ProductInfo = _ProductInfo;
                    }
                    break;
                case 5:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    double _Price = source.ReadDouble();
                    obj.Price = _Price;
                    break;
                case 6:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    double _PriceShow = source.ReadDouble();
                    obj.PriceShow = _PriceShow;
                    break;
                case 7:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _OrderStatus = source.ReadString();
                    if (_OrderStatus != null)
                    {
                        obj.OrderStatus = _OrderStatus;
                    }
                    break;
                case 8:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _Img = source.ReadString();
                    if (_Img != null)
                    {
                        obj.Img = _Img;
                    }
                    break;
                case 9:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _OrderGuid = source.ReadString();
                    if (_OrderGuid != null)
                    {
                        obj.OrderGuid = _OrderGuid;
                    }
                    break;
                case 11:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _CustomerName = source.ReadString();
                    if (_CustomerName != null)
                    {
                        obj.CustomerName = _CustomerName;
                    }
                    break;
                case 12:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _CustomerCarNumber = source.ReadString();
                    if (_CustomerCarNumber != null)
                    {
                        obj.CustomerCarNumber = _CustomerCarNumber;
                    }
                    break;
                case 13:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _CustomerPhone = source.ReadString();
                    if (_CustomerPhone != null)
                    {
                        obj.CustomerPhone = _CustomerPhone;
                    }
                    break;
                case 14:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _CustomerCarId = source.ReadString();
                    if (_CustomerCarId != null)
                    {
                        obj.CustomerCarId = _CustomerCarId;
                    }
                    break;
                case 15:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _Note = source.ReadString();
                    if (_Note != null)
                    {
                        obj.Note = _Note;
                    }
                    break;
                case 16:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    List<string> _Photos = obj.Photos ?? new List<string>();
                    int _Photos_fieldNumber = source.FieldNumber;
                    do
                    {
                        _Photos.Add(source.ReadString());
                    } while (source.TryReadFieldHeader(_Photos_fieldNumber));
                    break;
                case 17:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _ServiceTypeId = source.ReadString();
                    if (_ServiceTypeId != null)
                    {
                        obj.ServiceTypeId = _ServiceTypeId;
                    }
                    break;
                case 18:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _OrderDetailInfo = source.ReadString();
                    if (_OrderDetailInfo != null)
                    {
                        obj.OrderDetailInfo = _OrderDetailInfo;
                    }
                    break;
                case 19:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    List<Command.ClientOrderOperation> _Operations = obj.Operations ?? new List<Command.ClientOrderOperation>();
                    int _Operations_fieldNumber = source.FieldNumber;
                    do
                    {
                        List<Command.ClientOrderOperation> _Operations_item = _Operations;
                        SubItemToken _Operations_token = ProtoReader.StartSubItem(source);
                        Command.ClientOrderOperation _Operations_item_tmp = Read((Command.ClientOrderOperation)null, source);
                        ProtoReader.EndSubItem(_Operations_token, source);
                        _Operations_item.Add(_Operations_item_tmp);
                    } while (source.TryReadFieldHeader(_Operations_fieldNumber));
                    break;
                case 20:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _OrderShowStatus = source.ReadString();
                    if (_OrderShowStatus != null)
                    {
                        obj.OrderShowStatus = _OrderShowStatus;
                    }
                    break;
                case 21:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _PartnerName1 = source.ReadString();
                    if (_PartnerName1 != null)
                    {
                        obj.PartnerName1 = _PartnerName1;
                    }
                    break;
                case 22:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _PartnerName2 = source.ReadString();
                    if (_PartnerName2 != null)
                    {
                        obj.PartnerName2 = _PartnerName2;
                    }
                    break;
                case 23:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _PartnerPhone = source.ReadString();
                    if (_PartnerPhone != null)
                    {
                        obj.PartnerPhone1 = _PartnerPhone;
                    }
                    break;
                case 24:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _PartnerPhone2 = source.ReadString();
                    if (_PartnerPhone2 != null)
                    {
                        obj.PartnerPhone2 = _PartnerPhone2;
                    }
                    break;
                case 31:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _ClientReqTime = source.ReadString();
                    if (_ClientReqTime != null)
                    {
                        obj.ClientReqTime = _ClientReqTime;
                    }
                    break;
                case 32:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _ServiceTime = source.ReadString();
                    if (_ServiceTime != null)
                    {
                        obj.ServiceTime = _ServiceTime;
                    }
                    break;
                case 33:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _ServiceDayCount = source.ReadString();
                    if (_ServiceDayCount != null)
                    {
                        obj.ServiceDayCount = _ServiceDayCount;
                    }
                    break;
                case 34:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _ExpressCompany = source.ReadString();
                    if (_ExpressCompany != null)
                    {
                        obj.ExpressCompany = _ExpressCompany;
                    }
                    break;
                case 35:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _ExpressNum = source.ReadString();
                    if (_ExpressNum != null)
                    {
                        obj.ExpressNum = _ExpressNum;
                    }
                    break;
                case 41:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _PartnerAddress1 = source.ReadString();
                    if (_PartnerAddress1 != null)
                    {
                        obj.PartnerAddress1 = _PartnerAddress1;
                    }
                    break;
                case 42:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string _PartnerAddress2 = source.ReadString();
                    if (_PartnerAddress2 != null)
                    {
                        obj.PartnerAddress2 = _PartnerAddress2;
                    }
                    break;
                case 45:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    int _UnreadRemark = source.ReadInt32();
                    obj.UnreadRemark = _UnreadRemark;
                    break;
                case 46:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    float _ServicePrice = source.ReadSingle();
                    obj.ServicePrice = _ServicePrice;
                    break;
                case 47:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    float _ProductPrice = source.ReadSingle();
                    obj.ProductPrice = _ProductPrice;
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
        return obj;
    }

    private static void Write(Command.OrderSetService obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Command.OrderSetService)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.OrderSetService), obj.GetType());
        string _OrderId = obj.OrderId;
        if (_OrderId != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(_OrderId, dest);
        }
        string _ServiceTime = obj.ServiceTime;
        if (_ServiceTime != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(_ServiceTime, dest);
        }
        string _ServiceDayCount = obj.ServiceDayCount;
        if (_ServiceDayCount != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(_ServiceDayCount, dest);
        }
        float _ChangeMoney = obj.ChangeMoney;
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(_ChangeMoney, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static Command.OrderSetService Read(Command.OrderSetService obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
                    string _OrderId = source.ReadString();
                    if (_OrderId != null)
                    {
                        obj.OrderId = _OrderId;
                    }
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
                    string _ServiceTime = source.ReadString();
                    if (_ServiceTime != null)
                    {
                        obj.ServiceTime = _ServiceTime;
                    }
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
                    string _ServiceDayCount = source.ReadString();
                    if (_ServiceDayCount != null)
                    {
                        obj.ServiceDayCount = _ServiceDayCount;
                    }
                    break;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
                    float _ChangeMoney = source.ReadSingle();
                    obj.ChangeMoney = _ChangeMoney;
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
        return obj;
    }

    private static void Write(Command.OrderSetProduct obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(Command.OrderSetProduct)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.OrderSetProduct), obj.GetType());
        string _OrderId = obj.OrderId;
        if (_OrderId != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(_OrderId, dest);
        }
        string _ExpressCompany = obj.ExpressCompany;
        if (_ExpressCompany != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(_ExpressCompany, dest);
        }
        string _ExpressNum = obj.ExpressNum;
        if (_ExpressNum != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(_ExpressNum, dest);
        }
        float _ChangeMoney = obj.ChangeMoney;
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(_ChangeMoney, dest);
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    private static Command.OrderSetProduct Read(Command.OrderSetProduct obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
                    string _OrderId = source.ReadString();
                    if (_OrderId != null)
                    {
                        obj.OrderId = _OrderId;
                    }
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
                    string _ExpressCompany = source.ReadString();
                    if (_ExpressCompany != null)
                    {
                        obj.ExpressCompany = _ExpressCompany;
                    }
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
                    string _ExpressNum = source.ReadString();
                    if (_ExpressNum != null)
                    {
                        obj.ExpressNum = _ExpressNum;
                    }
                    break;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
                    float _ChangeMoney = source.ReadSingle();
                    obj.ChangeMoney = _ChangeMoney;
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
        return obj;
    }
}
