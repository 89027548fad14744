/*
 * Converts order-related messages to and from the protobuf wire format using protobuf-net's
 * low-level ProtoReader and ProtoWriter. Each Write overload emits an object's members in
 * ascending field-number order. It skips null strings and always emits numeric members. Each Read
 * overload loops over field headers, dispatches on the field number, and creates the target object
 * lazily when the first field arrives. Unrecognised fields are kept as extension data. Nested
 * messages are bracketed by StartSubItem/EndSubItem, which bounds the inner Read so its header
 * loop stops at the end of the sub-message.
 */
#pragma warning disable CS1591, CS0612, CS0618, CS3021, IDE1006
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class ProtoModelSerializer : TypeModel
{
    /// <summary>
    /// Fills obj from the stream, or builds a new OrderResult if obj is null, and never returns
    /// null. If obj is already populated, the fields found in the stream overwrite it, so the call
    /// acts as a merge rather than a reset. Field 1 is a boolean, field 2 a string, and field 3 a
    /// nested ClientOrderInfo.
    /// </summary>
    private static Command.OrderResult Read(Command.OrderResult obj, ProtoReader source)
    {
        int num;
        // ReadFieldHeader yields 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop. A field may appear more than once, and the last scalar value wins.
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // The instance is created only when a field is actually present, and it is
                    // registered with the reader through NoteObject before any member is assigned.
                    // Every case repeats this guard, because any field may be the first one in the
                    // stream.
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderResult(), source);
                    obj.Result = source.ReadBoolean();
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderResult(), source);
                    string err = source.ReadString();
                    // A null result leaves the existing Err untouched, so merging into a populated
                    // object does not erase it.
                    if (err != null)
                    {
                        obj.Err = err;
                    }
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderResult(), source);
                    // Field 3 is length-prefixed. StartSubItem limits the reader to that length,
                    // and EndSubItem must be given the same token to restore the outer limit and
                    // confirm the sub-message was fully consumed.
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The current OrderInfo is passed in, so a second occurrence of field 3 merges
                    // into the existing instance instead of replacing it.
                    Command.ClientOrderInfo orderInfo = Read(obj.OrderInfo, source);
                    ProtoReader.EndSubItem(token, source);
                    if (orderInfo != null)
                    {
                        obj.OrderInfo = orderInfo;
                    }
                    break;
                // Any field number other than 1 to 3 is stored in the object's extension data
                // rather than discarded, which keeps newer or unknown fields across a read.
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderResult(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        // A message with no fields at all still produces a fresh instance when no obj was
        // supplied.
        if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderResult(), source);
        return obj;
    }

    /// <summary>
    /// Writes a ClientOrderInfo with field numbers 1–9, 11–24, 31–35, 41–42 and 45–47, in that
    /// order. The numbers in the gaps (10, 25–30, 36–40, 43–44) are not written here. On read, the
    /// matching Read sends them to extension data.
    /// </summary>
    private static void Write(Command.ClientOrderInfo obj, ProtoWriter dest)
    {
        // Only the exact type is accepted. An instance of a subclass makes ThrowUnexpectedSubtype
        // throw before anything is written.
        if (obj.GetType() != typeof(Command.ClientOrderInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.ClientOrderInfo), obj.GetType());
        // A null string omits the field entirely, while an empty string is still written as a
        // header plus a zero length. The reader can therefore tell "" from absent.
        if (obj.OrderId != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(obj.OrderId, dest);
        }
        if (obj.OrderTime != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(obj.OrderTime, dest);
        }
        if (obj.CarInfo != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(obj.CarInfo, dest);
        }
        if (obj.ProductInfo != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(obj.ProductInfo, dest);
        }
        // Price and PriceShow are written on every call as 8-byte fixed64 doubles, even when zero.
        // For example, field 5 gets the one-byte header (5<<3)|1 = 41, so each of the two costs 9
        // bytes.
        ProtoWriter.WriteFieldHeader(5, WireType.Fixed64, dest);
        ProtoWriter.WriteDouble(obj.Price, dest);
        ProtoWriter.WriteFieldHeader(6, WireType.Fixed64, dest);
        ProtoWriter.WriteDouble(obj.PriceShow, dest);
        if (obj.OrderStatus != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(obj.OrderStatus, dest);
        }
        if (obj.Img != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(obj.Img, dest);
        }
        if (obj.OrderGuid != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(obj.OrderGuid, dest);
        }
        if (obj.CustomerName != null)
        {
            ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
            ProtoWriter.WriteString(obj.CustomerName, dest);
        }
        if (obj.CustomerCarNumber != null)
        {
            ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
            ProtoWriter.WriteString(obj.CustomerCarNumber, dest);
        }
        if (obj.CustomerPhone != null)
        {
            ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
            ProtoWriter.WriteString(obj.CustomerPhone, dest);
        }
        if (obj.CustomerCarId != null)
        {
            ProtoWriter.WriteFieldHeader(14, WireType.String, dest);
            ProtoWriter.WriteString(obj.CustomerCarId, dest);
        }
        if (obj.Note != null)
        {
            ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
            ProtoWriter.WriteString(obj.Note, dest);
        }
        // Photos is written unpacked: each element repeats its own field-16 header, (16<<3)|2 =
        // 130, a two-byte varint. An empty or null list writes nothing, and the two cases look the
        // same to a reader.
        if (obj.Photos != null)
        {
            foreach (string item in obj.Photos)
            {
                ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
                ProtoWriter.WriteString(item, dest);
            }
        }
        if (obj.ServiceTypeId != null)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
            ProtoWriter.WriteString(obj.ServiceTypeId, dest);
        }
        if (obj.OrderDetailInfo != null)
        {
            ProtoWriter.WriteFieldHeader(18, WireType.String, dest);
            ProtoWriter.WriteString(obj.OrderDetailInfo, dest);
        }
        if (obj.Operations != null)
        {
            // Each operation becomes a separate length-prefixed field 19. StartSubItem reserves
            // room for the length, the ClientOrderOperation overload writes the body, and
            // EndSubItem fills in the length afterwards.
            foreach (Command.ClientOrderOperation item in obj.Operations)
            {
                ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        if (obj.OrderShowStatus != null)
        {
            ProtoWriter.WriteFieldHeader(20, WireType.String, dest);
            ProtoWriter.WriteString(obj.OrderShowStatus, dest);
        }
        if (obj.PartnerName1 != null)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.String, dest);
            ProtoWriter.WriteString(obj.PartnerName1, dest);
        }
        if (obj.PartnerName2 != null)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.String, dest);
            ProtoWriter.WriteString(obj.PartnerName2, dest);
        }
        if (obj.PartnerPhone1 != null)
        {
            ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
            ProtoWriter.WriteString(obj.PartnerPhone1, dest);
        }
        if (obj.PartnerPhone2 != null)
        {
            ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
            ProtoWriter.WriteString(obj.PartnerPhone2, dest);
        }
        if (obj.ClientReqTime != null)
        {
            ProtoWriter.WriteFieldHeader(31, WireType.String, dest);
            ProtoWriter.WriteString(obj.ClientReqTime, dest);
        }
        if (obj.ServiceTime != null)
        {
            ProtoWriter.WriteFieldHeader(32, WireType.String, dest);
            ProtoWriter.WriteString(obj.ServiceTime, dest);
        }
        if (obj.ServiceDayCount != null)
        {
            ProtoWriter.WriteFieldHeader(33, WireType.String, dest);
            ProtoWriter.WriteString(obj.ServiceDayCount, dest);
        }
        if (obj.ExpressCompany != null)
        {
            ProtoWriter.WriteFieldHeader(34, WireType.String, dest);
            ProtoWriter.WriteString(obj.ExpressCompany, dest);
        }
        if (obj.ExpressNum != null)
        {
            ProtoWriter.WriteFieldHeader(35, WireType.String, dest);
            ProtoWriter.WriteString(obj.ExpressNum, dest);
        }
        if (obj.PartnerAddress1 != null)
        {
            ProtoWriter.WriteFieldHeader(41, WireType.String, dest);
            ProtoWriter.WriteString(obj.PartnerAddress1, dest);
        }
        if (obj.PartnerAddress2 != null)
        {
            ProtoWriter.WriteFieldHeader(42, WireType.String, dest);
            ProtoWriter.WriteString(obj.PartnerAddress2, dest);
        }
        // UnreadRemark is always written as a varint under the two-byte header (45<<3)|0 = 360.
        // Under standard protobuf int32 encoding, a negative value is sign-extended to 10 bytes.
        ProtoWriter.WriteFieldHeader(45, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.UnreadRemark, dest);
        // ServicePrice and ProductPrice are floats sent as 4-byte fixed32 values. Their headers
        // (46<<3)|5 = 373 and (47<<3)|5 = 381 each take two bytes.
        ProtoWriter.WriteFieldHeader(46, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(obj.ServicePrice, dest);
        ProtoWriter.WriteFieldHeader(47, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(obj.ProductPrice, dest);
        // Extension data captured by an earlier Read is emitted after all known fields, so
        // unrecognised fields survive a read/write round trip.
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Populates obj, or a new ClientOrderInfo when obj is null, from a stream or sub-item. It
    /// handles the same field numbers that the Write overload emits. Strings keep the existing
    /// value when ReadString returns null. Numeric fields are overwritten whenever they appear.
    /// </summary>
    private static Command.ClientOrderInfo Read(Command.ClientOrderInfo obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string orderId = source.ReadString();
                    if (orderId != null)
                    {
                        obj.OrderId = orderId;
                    }
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string orderTime = source.ReadString();
                    if (orderTime != null)
                    {
                        obj.OrderTime = orderTime;
                    }
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string carInfo = source.ReadString();
                    if (carInfo != null)
                    {
                        obj.CarInfo = carInfo;
                    }
                    break;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string productInfo = source.ReadString();
                    if (productInfo != null)
                    {
                        obj.ProductInfo = productInfo;
                    }
                    break;
                case 5:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    // ReadDouble consumes the 8-byte fixed64 value that Write emits for field 5.
                    // Field 6 below follows the same pattern.
                    obj.Price = source.ReadDouble();
                    break;
                case 6:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    obj.PriceShow = source.ReadDouble();
                    break;
                case 7:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string orderStatus = source.ReadString();
                    if (orderStatus != null)
                    {
                        obj.OrderStatus = orderStatus;
                    }
                    break;
                case 8:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string img = source.ReadString();
                    if (img != null)
                    {
                        obj.Img = img;
                    }
                    break;
                case 9:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string orderGuid = source.ReadString();
                    if (orderGuid != null)
                    {
                        obj.OrderGuid = orderGuid;
                    }
                    break;
                case 11:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string customerName = source.ReadString();
                    if (customerName != null)
                    {
                        obj.CustomerName = customerName;
                    }
                    break;
                case 12:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string customerCarNumber = source.ReadString();
                    if (customerCarNumber != null)
                    {
                        obj.CustomerCarNumber = customerCarNumber;
                    }
                    break;
                case 13:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string customerPhone = source.ReadString();
                    if (customerPhone != null)
                    {
                        obj.CustomerPhone = customerPhone;
                    }
                    break;
                case 14:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string customerCarId = source.ReadString();
                    if (customerCarId != null)
                    {
                        obj.CustomerCarId = customerCarId;
                    }
                    break;
                case 15:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string note = source.ReadString();
                    if (note != null)
                    {
                        obj.Note = note;
                    }
                    break;
                case 16:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    List<string> photos = obj.Photos ?? new List<string>();
                    // The current field number is captured so the loop can keep consuming
                    // consecutive field-16 entries.
                    int photosFieldNumber = source.FieldNumber;
                    // The do/while reads the element whose header was already consumed by the
                    // outer loop. TryReadFieldHeader then reads the next header only if it carries
                    // the same field number. Otherwise it leaves that header for the outer switch.
                    // For example, entries 16, 16, 17 yield two reads here before case 17 runs.
                    do
                    {
                        photos.Add(source.ReadString());
                    } while (source.TryReadFieldHeader(photosFieldNumber));
                    break;
                case 17:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string serviceTypeId = source.ReadString();
                    if (serviceTypeId != null)
                    {
                        obj.ServiceTypeId = serviceTypeId;
                    }
                    break;
                case 18:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string orderDetailInfo = source.ReadString();
                    if (orderDetailInfo != null)
                    {
                        obj.OrderDetailInfo = orderDetailInfo;
                    }
                    break;
                case 19:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    List<Command.ClientOrderOperation> operations = obj.Operations ?? new List<Command.ClientOrderOperation>();
                    // Repeated field 19 uses the same consecutive-header loop as Photos, but each
                    // element is a bounded sub-message.
                    int operationsFieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Passing null makes the nested Read create a new ClientOrderOperation for
                        // every element. Without that, one instance would be merged across all of
                        // them.
                        Command.ClientOrderOperation item = Read((Command.ClientOrderOperation)null, source);
                        ProtoReader.EndSubItem(token, source);
                        operations.Add(item);
                    } while (source.TryReadFieldHeader(operationsFieldNumber));
                    break;
                case 20:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string orderShowStatus = source.ReadString();
                    if (orderShowStatus != null)
                    {
                        obj.OrderShowStatus = orderShowStatus;
                    }
                    break;
                case 21:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string partnerName1 = source.ReadString();
                    if (partnerName1 != null)
                    {
                        obj.PartnerName1 = partnerName1;
                    }
                    break;
                case 22:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string partnerName2 = source.ReadString();
                    if (partnerName2 != null)
                    {
                        obj.PartnerName2 = partnerName2;
                    }
                    break;
                case 23:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string partnerPhone = source.ReadString();
                    if (partnerPhone != null)
                    {
                        obj.PartnerPhone1 = partnerPhone;
                    }
                    break;
                case 24:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string partnerPhone2 = source.ReadString();
                    if (partnerPhone2 != null)
                    {
                        obj.PartnerPhone2 = partnerPhone2;
                    }
                    break;
                case 31:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string clientReqTime = source.ReadString();
                    if (clientReqTime != null)
                    {
                        obj.ClientReqTime = clientReqTime;
                    }
                    break;
                case 32:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string serviceTime = source.ReadString();
                    if (serviceTime != null)
                    {
                        obj.ServiceTime = serviceTime;
                    }
                    break;
                case 33:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string serviceDayCount = source.ReadString();
                    if (serviceDayCount != null)
                    {
                        obj.ServiceDayCount = serviceDayCount;
                    }
                    break;
                case 34:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string expressCompany = source.ReadString();
                    if (expressCompany != null)
                    {
                        obj.ExpressCompany = expressCompany;
                    }
                    break;
                case 35:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string expressNum = source.ReadString();
                    if (expressNum != null)
                    {
                        obj.ExpressNum = expressNum;
                    }
                    break;
                case 41:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string partnerAddress1 = source.ReadString();
                    if (partnerAddress1 != null)
                    {
                        obj.PartnerAddress1 = partnerAddress1;
                    }
                    break;
                case 42:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    string partnerAddress2 = source.ReadString();
                    if (partnerAddress2 != null)
                    {
                        obj.PartnerAddress2 = partnerAddress2;
                    }
                    break;
                case 45:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    // ReadInt32 decodes the varint written for field 45, including the 10-byte
                    // form used for negative values.
                    obj.UnreadRemark = source.ReadInt32();
                    break;
                case 46:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    // Fields 46 and 47 are read as 4-byte floats, matching the fixed32 encoding of
                    // ServicePrice and ProductPrice.
                    obj.ServicePrice = source.ReadSingle();
                    break;
                case 47:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    obj.ProductPrice = source.ReadSingle();
                    break;
                // Unknown numbers, including the gaps between the known fields, are appended to
                // the object's extension data.
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        // An empty sub-message still yields an instance, so callers such as the OrderResult reader
        // get a non-null value back.
        if (obj == null) ProtoReader.NoteObject(obj = new Command.ClientOrderInfo(), source);
        return obj;
    }

    /// <summary>
    /// Writes an OrderSetService with three optional strings (fields 1–3) followed by ChangeMoney.
    /// ChangeMoney is always written as a fixed32 float under header (4&lt;&lt;3)|5 = 37, even when
    /// it is 0.
    /// </summary>
    private static void Write(Command.OrderSetService obj, ProtoWriter dest)
    {
        // Same exact-type check as the other writers: a subclass instance throws before any bytes
        // are written.
        if (obj.GetType() != typeof(Command.OrderSetService)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.OrderSetService), obj.GetType());
        if (obj.OrderId != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(obj.OrderId, dest);
        }
        if (obj.ServiceTime != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(obj.ServiceTime, dest);
        }
        if (obj.ServiceDayCount != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(obj.ServiceDayCount, dest);
        }
        ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(obj.ChangeMoney, dest);
        // Unknown fields kept from an earlier read are written after field 4.
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads the four OrderSetService fields. Null strings leave existing values unchanged, and a
    /// ChangeMoney seen later in the stream overwrites an earlier one. Other field numbers go to
    /// extension data.
    /// </summary>
    private static Command.OrderSetService Read(Command.OrderSetService obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
                    string orderId = source.ReadString();
                    if (orderId != null)
                    {
                        obj.OrderId = orderId;
                    }
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
                    string serviceTime = source.ReadString();
                    if (serviceTime != null)
                    {
                        obj.ServiceTime = serviceTime;
                    }
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
                    string serviceDayCount = source.ReadString();
                    if (serviceDayCount != null)
                    {
                        obj.ServiceDayCount = serviceDayCount;
                    }
                    break;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
                    // ReadSingle consumes the 4-byte fixed32 float that Write emits for field 4.
                    obj.ChangeMoney = source.ReadSingle();
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        // With no fields present and no obj supplied, a new OrderSetService is created and
        // returned.
        if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetService(), source);
        return obj;
    }

    /// <summary>
    /// Writes an OrderSetProduct with the same layout as OrderSetService: string fields 1–3
    /// followed by a fixed32 ChangeMoney at field 4. Here fields 2 and 3 carry ExpressCompany and
    /// ExpressNum. Because the numbers and wire types match, bytes written for either type parse as
    /// the other without error.
    /// </summary>
    private static void Write(Command.OrderSetProduct obj, ProtoWriter dest)
    {
        // Only the exact OrderSetProduct type may be written. Subclasses are rejected by
        // ThrowUnexpectedSubtype.
        if (obj.GetType() != typeof(Command.OrderSetProduct)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.OrderSetProduct), obj.GetType());
        if (obj.OrderId != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(obj.OrderId, dest);
        }
        if (obj.ExpressCompany != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(obj.ExpressCompany, dest);
        }
        if (obj.ExpressNum != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(obj.ExpressNum, dest);
        }
        ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(obj.ChangeMoney, dest);
        // Extension data is appended last, as in the other writers.
        ProtoWriter.AppendExtensionData(obj, dest);
    }

    /// <summary>
    /// Reads an OrderSetProduct, creating it lazily on the first field. Strings are applied only
    /// when non-null, ChangeMoney is read as a float, and unknown fields are stored as extension
    /// data.
    /// </summary>
    private static Command.OrderSetProduct Read(Command.OrderSetProduct obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
                    string orderId = source.ReadString();
                    if (orderId != null)
                    {
                        obj.OrderId = orderId;
                    }
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
                    string expressCompany = source.ReadString();
                    if (expressCompany != null)
                    {
                        obj.ExpressCompany = expressCompany;
                    }
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
                    string expressNum = source.ReadString();
                    if (expressNum != null)
                    {
                        obj.ExpressNum = expressNum;
                    }
                    break;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
                    obj.ChangeMoney = source.ReadSingle();
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        // Guarantees a non-null result even when the sub-message is empty.
        if (obj == null) ProtoReader.NoteObject(obj = new Command.OrderSetProduct(), source);
        return obj;
    }
}
