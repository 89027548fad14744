/*
 * Serializes and deserializes several request messages and two enums to and from the protobuf wire
 * format, with one hand-written Read or Write per type. Each Read loops over field headers,
 * creates the target object on the first field and fills members by field number. Unknown numbers
 * go to the object's extension data, and the matching Write emits them again after its known
 * fields. Each message Write accepts only the exact declared type, and each enum Read or Write
 * accepts only numbers inside a fixed range. GetKeyImpl maps a Type to its key through knownTypes.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoModelSerializer : TypeModel
{
    /// <summary>
    /// Returns the given object, or a new T if it is null. This lets each Read create its target
    /// lazily and still return a non-null result.
    /// </summary>
    private static T EnsureInstance<T>(T value, ProtoReader reader) where T : class, new()
    {
        if (value == null)
        {
            value = new T();
            // Registers the new instance with the reader right away, so later steps of the same
            // read that depend on the reader's object bookkeeping can resolve it.
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Skips a null string entirely, so no header goes out for it. An empty string is still written
    /// as a length-delimited field of length zero.
    /// </summary>
    private static void WriteStringField(int field, string text, ProtoWriter writer)
    {
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(field, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
    }

    /// <summary>
    /// Fills an existing item or builds a new one. Recognised field numbers start at 3, so fields 1
    /// and 2 fall to the default branch.
    /// </summary>
    private static Command.EditMarketItemReqV2 Read(Command.EditMarketItemReqV2 item, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // Done inside the loop so that every case below can assume a non-null item, even when
            // the caller passed null.
            item = EnsureInstance(item, reader);
            string text;
            switch (field)
            {
                case 3:
                    item.Module = reader.ReadInt32();
                    break;
                case 4:
                    text = reader.ReadString();
                    // Only a non-null string overwrites the current value, so a null result keeps
                    // whatever the item already held. The same pattern repeats for every string
                    // field below.
                    if (text != null) item.P0 = text;
                    break;
                case 5:
                    text = reader.ReadString();
                    if (text != null) item.P1 = text;
                    break;
                case 6:
                    text = reader.ReadString();
                    if (text != null) item.P2 = text;
                    break;
                case 7:
                    text = reader.ReadString();
                    if (text != null) item.P3 = text;
                    break;
                case 8:
                    text = reader.ReadString();
                    if (text != null) item.P4 = text;
                    break;
                case 9:
                    text = reader.ReadString();
                    if (text != null) item.P5 = text;
                    break;
                case 10:
                    text = reader.ReadString();
                    if (text != null) item.About = text;
                    break;
                case 11:
                    text = reader.ReadString();
                    if (text != null) item.ContactNumber = text;
                    break;
                case 12:
                    text = reader.ReadString();
                    if (text != null) item.ImgJson = text;
                    break;
                case 13:
                    text = reader.ReadString();
                    if (text != null) item.TypeId = text;
                    break;
                case 14:
                    item.Price = reader.ReadInt32();
                    break;
                case 15:
                    item.Id = reader.ReadInt32();
                    break;
                default:
                    // Any number without a case, such as 1, 2 or anything above 15, is kept as
                    // extension data rather than dropped.
                    reader.AppendExtensionData(item);
                    break;
            }
        }
        // Covers an empty message, where the loop never runs. The caller still receives an
        // instance, either the one it passed or a new one.
        return EnsureInstance(item, reader);
    }

    private static void Write(Command.UpdatePassReq request, ProtoWriter writer)
    {
        // Compares exact runtime types, so a derived instance is handed to ThrowUnexpectedSubtype
        // instead of being written as its base.
        if (request.GetType() != typeof(Command.UpdatePassReq))
        {
            ThrowUnexpectedSubtype(typeof(Command.UpdatePassReq), request.GetType());
        }
        // Fields are written in ascending number order. For example, a null OldPass makes the
        // output start directly with field 2.
        WriteStringField(1, request.OldPass, writer);
        WriteStringField(2, request.NewPass, writer);
        // Writes back any unknown fields kept by Read, after all the known ones.
        ProtoWriter.AppendExtensionData(request, writer);
    }

    private static Command.UpdatePassReq Read(Command.UpdatePassReq request, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            request = EnsureInstance(request, reader);
            string text;
            switch (field)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) request.OldPass = text;
                    break;
                case 2:
                    text = reader.ReadString();
                    if (text != null) request.NewPass = text;
                    break;
                default:
                    reader.AppendExtensionData(request);
                    break;
            }
        }
        return EnsureInstance(request, reader);
    }

    private static void Write(Command.RegClientInfo info, ProtoWriter writer)
    {
        if (info.GetType() != typeof(Command.RegClientInfo))
        {
            ThrowUnexpectedSubtype(typeof(Command.RegClientInfo), info.GetType());
        }
        WriteStringField(1, info.Account, writer);
        WriteStringField(2, info.ClientGuid, writer);
        WriteStringField(3, info.SystemInfo, writer);
        ProtoWriter.AppendExtensionData(info, writer);
    }

    private static Command.RegClientInfo Read(Command.RegClientInfo info, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            info = EnsureInstance(info, reader);
            string text;
            switch (field)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) info.Account = text;
                    break;
                case 2:
                    text = reader.ReadString();
                    if (text != null) info.ClientGuid = text;
                    break;
                case 3:
                    text = reader.ReadString();
                    if (text != null) info.SystemInfo = text;
                    break;
                default:
                    reader.AppendExtensionData(info);
                    break;
            }
        }
        return EnsureInstance(info, reader);
    }

    private static void Write(Command.PrePay prePay, ProtoWriter writer)
    {
        if (prePay.GetType() != typeof(Command.PrePay))
        {
            ThrowUnexpectedSubtype(typeof(Command.PrePay), prePay.GetType());
        }
        WriteStringField(1, prePay.OrderId, writer);
        // PayMoney is a float sent as a 4-byte Fixed32 field. Unlike the string fields it has no
        // null case, so it is written every time, even when it is 0.
        ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
        ProtoWriter.WriteSingle(prePay.PayMoney, writer);
        WriteStringField(3, prePay.PayChannel, writer);
        WriteStringField(4, prePay.WorkFlowId, writer);
        ProtoWriter.AppendExtensionData(prePay, writer);
    }

    private static Command.PrePay Read(Command.PrePay prePay, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            prePay = EnsureInstance(prePay, reader);
            string text;
            switch (field)
            {
                case 1:
                    text = reader.ReadString();
                    if (text != null) prePay.OrderId = text;
                    break;
                case 2:
                    // Reads the 4-byte float that Write sends as field 2.
                    prePay.PayMoney = reader.ReadSingle();
                    break;
                case 3:
                    text = reader.ReadString();
                    if (text != null) prePay.PayChannel = text;
                    break;
                case 4:
                    text = reader.ReadString();
                    if (text != null) prePay.WorkFlowId = text;
                    break;
                default:
                    reader.AppendExtensionData(prePay);
                    break;
            }
        }
        return EnsureInstance(prePay, reader);
    }

    /// <summary>
    /// Writes the enum as field 1 with varint encoding.
    /// </summary>
    private static void Write(Command.EnumOrderOperation operation, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int number = (int)operation;
        // Accepts only numbers from WaitPay through SetProductTime inclusive. For example, a value
        // one above SetProductTime goes to ThrowEnumException.
        if (number >= (int)Command.EnumOrderOperation.WaitPay && number <= (int)Command.EnumOrderOperation.SetProductTime)
        {
            ProtoWriter.WriteInt32(number, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, operation);
        }
    }

    private static Command.EnumOrderOperation Read(Command.EnumOrderOperation operation, ProtoReader reader)
    {
        // The caller has already read the field header, so this reads only the varint value. The
        // incoming operation argument is not used.
        int number = reader.ReadInt32();
        if (number >= (int)Command.EnumOrderOperation.WaitPay && number <= (int)Command.EnumOrderOperation.SetProductTime)
        {
            return (Command.EnumOrderOperation)number;
        }
        // Applies the same inclusive range as Write, so a number outside that range is reported
        // with the enum type and the raw number.
        reader.ThrowEnumException(typeof(Command.EnumOrderOperation), number);
        // Reached only if ThrowEnumException returns, and it then yields the enum's zero value.
        return default(Command.EnumOrderOperation);
    }

    private static void Write(Command.SystemLanguage language, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        int number = (int)language;
        // Accepts the inclusive range from ChineseSimplified to Indonesian2, so the same numbers
        // round-trip through Write and Read.
        if (number >= (int)Command.SystemLanguage.ChineseSimplified && number <= (int)Command.SystemLanguage.Indonesian2)
        {
            ProtoWriter.WriteInt32(number, writer);
        }
        else
        {
            ProtoWriter.ThrowEnumException(writer, language);
        }
    }

    private static Command.SystemLanguage Read(Command.SystemLanguage language, ProtoReader reader)
    {
        int number = reader.ReadInt32();
        if (number >= (int)Command.SystemLanguage.ChineseSimplified && number <= (int)Command.SystemLanguage.Indonesian2)
        {
            return (Command.SystemLanguage)number;
        }
        reader.ThrowEnumException(typeof(Command.SystemLanguage), number);
        return default(Command.SystemLanguage);
    }

    /// <summary>
    /// Writes no fields at all and only checks that the instance is a plain object.
    /// </summary>
    private static void Write(object value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(object))
        {
            ThrowUnexpectedSubtype(typeof(object), value.GetType());
        }
    }

    private static object Read(object value, ProtoReader reader)
    {
        // A plain object has no members, so every field is skipped. The object is still created on
        // the first header, or after the loop if the message is empty.
        while (reader.ReadFieldHeader() > 0)
        {
            value = EnsureInstance(value, reader);
            reader.SkipField();
        }
        return EnsureInstance(value, reader);
    }

    /// <summary>
    /// Looks the type up in knownTypes and returns its stored key, or -1 when the type is not in
    /// the table.
    /// </summary>
    protected override int GetKeyImpl(Type type)
    {
        int key;
        if (knownTypes.TryGetValue(type, out key))
        {
            return key;
        }
        return -1;
    }
}
