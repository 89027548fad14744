/*
 * Converts the Command message classes to and from the protobuf binary format, with one static
 * Write and Read pair per message type, all inside a partial TypeModel. Each Write emits a field
 * header and then the value, in field-number order. It skips null strings and null lists, and
 * finishes by appending any unknown fields kept from an earlier read. Each Read loops over field
 * headers until the message ends, creates the object on the first field it sees, and always
 * returns an instance even for empty input. Repeated message fields wrap each element in a
 * length-prefixed sub-item and hand it to the Write or Read overload for the element type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Command;
public sealed partial class ProtoModelSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes a ClientOrderOperation in a fixed order: Oper as varint field 1, Money as fixed32
    /// field 2, OperName and WorkFlowId as strings 3 and 4 when they are not null, ChangePrice as
    /// varint field 5, and then any stored unknown fields. Fields 1, 2 and 5 are written even when
    /// they hold default values, so a fresh object still costs three headers.
    /// </summary>
    static void Write(Command.ClientOrderOperation obj, global::ProtoBuf.ProtoWriter dest) {
        // Only the exact class is accepted: this writer knows only that class's fields, so a
        // subclass instance would lose its extra data, and it throws instead.
        if (obj.GetType() != typeof(Command.ClientOrderOperation)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.ClientOrderOperation), obj.GetType());
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // Each enum member is mapped to a fixed wire number instead of being cast, so the bytes
        // depend only on this table and not on the C# enum's underlying values. For example,
        // SetProductTime is always sent as 6.
        switch (obj.Oper) {
            case Command.EnumOrderOperation.WaitPay:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case Command.EnumOrderOperation.Accept:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case Command.EnumOrderOperation.Decline:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            case Command.EnumOrderOperation.Cancel:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                break;
            case Command.EnumOrderOperation.SetServiceTime:
                global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                break;
            case Command.EnumOrderOperation.SetProductTime:
                global::ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                break;
            // Any value that is not one of the six listed members, such as an arbitrary int cast
            // to the enum, throws here. The field-1 header has already been written to dest by
            // this point.
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj.Oper);
                break;
        }
        // A float is always written as four bytes with wire type Fixed32, so Money of 0 still
        // takes a header plus four bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(obj.Money, dest);
        // A null string leaves the field out entirely, while an empty string is written with
        // length 0. On read, an absent field leaves the property at whatever the new or passed-in
        // object already holds.
        if (obj.OperName != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.OperName, dest);
        }
        if (obj.WorkFlowId != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.WorkFlowId, dest);
        }
        // The bool is written as a one-byte varint even when false, because no default check is
        // made.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(obj.ChangePrice, dest);
        // Writes back fields that an earlier Read did not recognise and stored as extension data,
        // so a message read and written again keeps them. This must come after the known fields,
        // because the whole payload is sent in this order.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads fields in whatever order they arrive. Because each case just assigns, a field that
    /// appears twice keeps its last value. Passing an existing obj merges the incoming fields into
    /// it, and passing null lets the method create one.
    /// </summary>
    static Command.ClientOrderOperation Read(Command.ClientOrderOperation obj, global::ProtoBuf.ProtoReader source) {
        // Every path through the enum switch either assigns oper or throws, so this default
        // value is never stored into obj.
        Command.EnumOrderOperation oper = default(Command.EnumOrderOperation);
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the message or the enclosing sub-item, and that
        // ends the loop.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    // The instance is created only when the first field arrives, and NoteObject
                    // registers it with the reader. Every case repeats this guard because any
                    // field may come first.
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderOperation(), source);
                    int rawValue = source.ReadInt32();
                    // This reverses the write table, so raw values 1 to 6 map back to the enum
                    // members. For example, raw 3 becomes Decline.
                    switch (rawValue) {
                        case 1:
                            oper = Command.EnumOrderOperation.WaitPay;
                            break;
                        case 2:
                            oper = Command.EnumOrderOperation.Accept;
                            break;
                        case 3:
                            oper = Command.EnumOrderOperation.Decline;
                            break;
                        case 4:
                            oper = Command.EnumOrderOperation.Cancel;
                            break;
                        case 5:
                            oper = Command.EnumOrderOperation.SetServiceTime;
                            break;
                        case 6:
                            oper = Command.EnumOrderOperation.SetProductTime;
                            break;
                        // Raw values outside 1 to 6, such as 0 or 7, throw here instead of being
                        // kept, so the whole read stops at that field.
                        default:
                            source.ThrowEnumException(typeof(Command.EnumOrderOperation), rawValue);
                            break;
                    }
                    obj.Oper = oper;
                    break;
                case 2:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderOperation(), source);
                    obj.Money = source.ReadSingle();
                    break;
                case 3: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderOperation(), source);
                    string val = source.ReadString();
                    // Only a non-null result from ReadString replaces the current OperName.
                    if (val != null) obj.OperName = val;
                    break;
                }
                case 4: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderOperation(), source);
                    string val = source.ReadString();
                    if (val != null) obj.WorkFlowId = val;
                    break;
                }
                case 5:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderOperation(), source);
                    obj.ChangePrice = source.ReadBoolean();
                    break;
                // Field numbers not listed above are stored on obj as extension data instead of
                // being dropped, and the matching Write sends them out again.
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderOperation(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        // An empty payload runs no case at all, so this line is what makes the method return a
        // fresh instance instead of null.
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderOperation(), source);
        return obj;
    }
    /// <summary>
    /// Writes an OrderNoteInfo with SendName, CreateTime and Msg as optional strings 1, 3 and 4.
    /// Each Imgs entry becomes its own field-2 record, so a list of three paths produces three
    /// separate headers. A null list and an empty list both write nothing for field 2.
    /// </summary>
    static void Write(Command.OrderNoteInfo obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(Command.OrderNoteInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.OrderNoteInfo), obj.GetType());
        if (obj.SendName != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.SendName, dest);
        }
        // The list is enumerated once, in order, and the reader appends entries in that same
        // order.
        if (obj.Imgs != null) {
            using (var iterator = obj.Imgs.GetEnumerator()) {
                while (iterator.MoveNext()) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(iterator.Current, dest);
                }
            }
        }
        if (obj.CreateTime != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.CreateTime, dest);
        }
        if (obj.Msg != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.Msg, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    static Command.OrderNoteInfo Read(Command.OrderNoteInfo obj, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.OrderNoteInfo(), source);
                    string val = source.ReadString();
                    if (val != null) obj.SendName = val;
                    break;
                }
                // Entries are added to obj.Imgs when that list is already set, so reading into an
                // instance that already has images appends to them rather than replacing them.
                case 2: {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.OrderNoteInfo(), source);
                var list = obj.Imgs ?? new List<string>();
                // num holds the current field number. After each string, TryReadFieldHeader
                // consumes the next header only if it carries that same number. For a run of
                // fields 2, 2, 2, 4, the loop reads three strings and leaves field 4 for the outer
                // ReadFieldHeader. Field-2 entries that appear later, after other fields, re-enter
                // this case.
                int num = source.FieldNumber;
                do list.Add(source.ReadString()); while (source.TryReadFieldHeader(num));
                break;
            }
                case 3: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.OrderNoteInfo(), source);
                    string val = source.ReadString();
                    if (val != null) obj.CreateTime = val;
                    break;
                }
                case 4: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.OrderNoteInfo(), source);
                    string val = source.ReadString();
                    if (val != null) obj.Msg = val;
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.OrderNoteInfo(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.OrderNoteInfo(), source);
        return obj;
    }
    /// <summary>
    /// Writes a ClientOrderNoteReq as three optional strings, OrderId, Note and Img, in fields 1 to
    /// 3. Null values are left out, and the order of the fields is fixed.
    /// </summary>
    static void Write(Command.ClientOrderNoteReq obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(Command.ClientOrderNoteReq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.ClientOrderNoteReq), obj.GetType());
        if (obj.OrderId != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.OrderId, dest);
        }
        if (obj.Note != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.Note, dest);
        }
        if (obj.Img != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.Img, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads ClientOrderNoteReq the same way as the other string-only messages: fields in any
    /// order, last value wins, and unknown fields go to extension data.
    /// </summary>
    static Command.ClientOrderNoteReq Read(Command.ClientOrderNoteReq obj, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderNoteReq(), source);
                    string val = source.ReadString();
                    if (val != null) obj.OrderId = val;
                    break;
                }
                case 2: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderNoteReq(), source);
                    string val = source.ReadString();
                    if (val != null) obj.Note = val;
                    break;
                }
                case 3: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderNoteReq(), source);
                    string val = source.ReadString();
                    if (val != null) obj.Img = val;
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderNoteReq(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderNoteReq(), source);
        return obj;
    }
    /// <summary>
    /// Writes a ClientOrderPhotoReq with Id as field 1 and each byte array in ImgBytes as its own
    /// length-delimited field-2 record. For example, two images of 100 and 250 bytes produce two
    /// field-2 records carrying length prefixes 100 and 250.
    /// </summary>
    static void Write(Command.ClientOrderPhotoReq obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(Command.ClientOrderPhotoReq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.ClientOrderPhotoReq), obj.GetType());
        if (obj.Id != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.Id, dest);
        }
        if (obj.ImgBytes != null) {
            using (var iterator = obj.ImgBytes.GetEnumerator()) {
                while (iterator.MoveNext()) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteBytes(iterator.Current, dest);
                }
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    static Command.ClientOrderPhotoReq Read(Command.ClientOrderPhotoReq obj, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderPhotoReq(), source);
                    string val = source.ReadString();
                    if (val != null) obj.Id = val;
                    break;
                }
                case 2: {
                if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderPhotoReq(), source);
                // Entries are added to obj.ImgBytes when that list is already set, so a passed-in
                // instance keeps the images it already holds.
                var list = obj.ImgBytes ?? new List<byte[]>();
                int num = source.FieldNumber;
                // AppendBytes with a null first argument allocates a new array for every record.
                // Each image therefore stays a separate element instead of being joined to the
                // previous one.
                do list.Add(global::ProtoBuf.ProtoReader.AppendBytes(null, source)); while (source.TryReadFieldHeader(num));
                break;
            }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderPhotoReq(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientOrderPhotoReq(), source);
        return obj;
    }
    /// <summary>
    /// Writes a ClientUpdateInfo with VersionCode always as varint field 1. A negative VersionCode
    /// is encoded in ten bytes. It is followed by VersionId, Title, Desc and DownloadUrl as
    /// optional strings 2 to 5.
    /// </summary>
    static void Write(Command.ClientUpdateInfo obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(Command.ClientUpdateInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.ClientUpdateInfo), obj.GetType());
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(obj.VersionCode, dest);
        if (obj.VersionId != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.VersionId, dest);
        }
        if (obj.Title != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.Title, dest);
        }
        if (obj.Desc != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.Desc, dest);
        }
        if (obj.DownloadUrl != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(obj.DownloadUrl, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads ClientUpdateInfo with field 1 as an int and fields 2 to 5 as strings. Any field that
    /// is absent leaves the object's current value unchanged.
    /// </summary>
    static Command.ClientUpdateInfo Read(Command.ClientUpdateInfo obj, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientUpdateInfo(), source);
                    obj.VersionCode = source.ReadInt32();
                    break;
                case 2: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientUpdateInfo(), source);
                    string val = source.ReadString();
                    if (val != null) obj.VersionId = val;
                    break;
                }
                case 3: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientUpdateInfo(), source);
                    string val = source.ReadString();
                    if (val != null) obj.Title = val;
                    break;
                }
                case 4: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientUpdateInfo(), source);
                    string val = source.ReadString();
                    if (val != null) obj.Desc = val;
                    break;
                }
                case 5: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientUpdateInfo(), source);
                    string val = source.ReadString();
                    if (val != null) obj.DownloadUrl = val;
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientUpdateInfo(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.ClientUpdateInfo(), source);
        return obj;
    }
    /// <summary>
    /// Writes each year as its own varint field 1, in the unpacked form. For example, two years
    /// produce two header-and-varint pairs instead of one packed block.
    /// </summary>
    static void Write(Command.GetYearListResult obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(Command.GetYearListResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetYearListResult), obj.GetType());
        if (obj.Years != null) {
            using (var iterator = obj.Years.GetEnumerator()) {
                while (iterator.MoveNext()) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(iterator.Current, dest);
                }
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    static Command.GetYearListResult Read(Command.GetYearListResult obj, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetYearListResult(), source);
                    // Years are added to obj.Years when that list is already set, so reading into
                    // an instance that has years extends the list.
                    var list = obj.Years ?? new List<int>();
                    // Both encodings of a repeated int are accepted. In the unpacked form, each
                    // value has its own header. In the packed form, the wire type is String and
                    // one header plus a length is followed by all the varints. For example, a
                    // packed list of two years arrives as one field-1 header, a length, and then
                    // two varints.
                    if(source.WireType != WireType.String)
                    {
                        int num = source.FieldNumber;
                        do list.Add(source.ReadInt32()); while (source.TryReadFieldHeader(num));
                    }
                    else
                    {
                        // StartSubItem reads the block length and limits the reader to it.
                        // HasSubValue stays true until that limit is reached. EndSubItem checks
                        // that the block was consumed exactly and then restores the outer
                        // position.
                        SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32());
                        global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                    }
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetYearListResult(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetYearListResult(), source);
        return obj;
    }
    /// <summary>
    /// Writes each CarBrand in Brands as a nested message in its own field-1 record. The header
    /// uses wire type String because the nested bytes are length-prefixed.
    /// </summary>
    static void Write(Command.GetBrandListResult obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(Command.GetBrandListResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetBrandListResult), obj.GetType());
        if (obj.Brands != null) {
            using (var iterator = obj.Brands.GetEnumerator()) {
                while (iterator.MoveNext()) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    var item = iterator.Current;
                    // StartSubItem opens a length-prefixed block that the matching EndSubItem
                    // closes after the nested Write. The tokens must be closed in the order they
                    // were opened.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    // Overload resolution picks the Write overload for the element's static type,
                    // so this does not call the list writer again.
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    static Command.GetBrandListResult Read(Command.GetBrandListResult obj, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetBrandListResult(), source);
                    // Brands are added to obj.Brands when that list is already set, so an instance
                    // passed in keeps its earlier entries.
                    var list = obj.Brands ?? new List<Command.CarBrand>();
                    int num = source.FieldNumber;
                    do {
                        // Each element is opened as a sub-item, read as a new object through the
                        // element's Read overload, and closed before it is added. The loop repeats
                        // while the next header is field 1 again.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        Command.CarBrand item = Read(default(Command.CarBrand), source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(num));
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetBrandListResult(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetBrandListResult(), source);
        return obj;
    }
    /// <summary>
    /// Writes each Car in Cars as a nested length-prefixed message in field 1, using the same
    /// sub-item pattern as the brand list.
    /// </summary>
    static void Write(Command.GetCarByYearBrandResult obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(Command.GetCarByYearBrandResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetCarByYearBrandResult), obj.GetType());
        if (obj.Cars != null) {
            using (var iterator = obj.Cars.GetEnumerator()) {
                while (iterator.MoveNext()) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    var item = iterator.Current;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    static Command.GetCarByYearBrandResult Read(Command.GetCarByYearBrandResult obj, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetCarByYearBrandResult(), source);
                    // Cars are added to obj.Cars when that list is already set, so a passed-in
                    // instance keeps its earlier cars.
                    var list = obj.Cars ?? new List<Command.Car>();
                    int num = source.FieldNumber;
                    do {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element starts from default(Command.Car), so it is read into a new
                        // object rather than merged into the previous one. EndSubItem then moves
                        // the reader past that element's bytes.
                        Command.Car item = Read(default(Command.Car), source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(num));
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetCarByYearBrandResult(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetCarByYearBrandResult(), source);
        return obj;
    }
    /// <summary>
    /// Uses the same wire layout as GetYearListResult, with the years as unpacked varints in field
    /// 1. Bytes written by one of these types can therefore be read as the other.
    /// </summary>
    static void Write(Command.GetYearList2Result obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(Command.GetYearList2Result)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetYearList2Result), obj.GetType());
        if (obj.Years != null) {
            using (var iterator = obj.Years.GetEnumerator()) {
                while (iterator.MoveNext()) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(iterator.Current, dest);
                }
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    static Command.GetYearList2Result Read(Command.GetYearList2Result obj, global::ProtoBuf.ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1: {
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetYearList2Result(), source);
                    var list = obj.Years ?? new List<int>();
                    // As with the other year list, a packed length-delimited block and repeated
                    // single varints are both accepted for field 1.
                    if(source.WireType != WireType.String)
                    {
                        int num = source.FieldNumber;
                        do list.Add(source.ReadInt32()); while (source.TryReadFieldHeader(num));
                    }
                    else
                    {
                        SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32());
                        global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                    }
                    break;
                }
                default:
                    if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetYearList2Result(), source);
                    source.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new Command.GetYearList2Result(), source);
        return obj;
    }
    /// <summary>
    /// Writes each Brands entry as a nested field-1 message through the Write overload for its
    /// element type. This gives the same framing as GetBrandListResult.
    /// </summary>
    static void Write(Command.GetCarBrandListResult obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(Command.GetCarBrandListResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetCarBrandListResult), obj.GetType());
        if (obj.Brands != null) {
            using (var iterator = obj.Brands.GetEnumerator()) {
                while (iterator.MoveNext()) {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    var item = iterator.Current;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // Unknown fields kept from an earlier read are appended last, after all of the Brands
        // records.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
