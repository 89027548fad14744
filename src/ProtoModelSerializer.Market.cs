#pragma warning disable CS1591, CS0612, CS3021
#pragma warning disable 719

using ProtoBuf.Meta;

public sealed partial class ProtoModelSerializer : TypeModel {

/// <summary>
/// Writes fields 1 to 6 in order, and a null string or null list writes nothing at all. Each list
/// element gets its own header, as repeated unpacked strings: two store images give two field-5
/// entries, each starting with tag byte 42, which is (5 &lt;&lt; 3) | 2. A runtime subclass is
/// refused up front, since only this exact type's fields are written here.
/// </summary>
private static void Write(Command.AddPartnerReq a, ProtoBuf.ProtoWriter b){if(a.GetType()!=typeof(Command.AddPartnerReq)){TypeModel.ThrowUnexpectedSubtype(typeof(Command.AddPartnerReq),a.GetType()); }{ string x=a.name; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.address; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.contactName; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(3,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.contactNumber; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(4,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ System.Collections.Generic.List<string>x=a.storeImgJson;if(x!=null){foreach(string y in x){ProtoBuf.ProtoWriter.WriteFieldHeader(5,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(y,b);}}}{ System.Collections.Generic.List<string>x=a.credImgJson;if(x!=null){foreach(string y in x){ProtoBuf.ProtoWriter.WriteFieldHeader(6,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(y,b);}}}ProtoBuf.ProtoWriter.AppendExtensionData(a,b);}
/// <summary>
/// Reads fields until ReadFieldHeader returns 0, which marks the end of the stream or of the
/// enclosing sub-item. The caller passes an instance to merge into, or null to get a new one. Every
/// case first creates the instance when it is still null and registers it with NoteObject before
/// setting any member. Fields may come in any order, and a scalar field that appears twice keeps
/// the later value. If no fields arrive at all, the check after the loop still returns a new empty
/// instance rather than null.
/// </summary>
private static Command.AddPartnerReq Read(Command.AddPartnerReq a,ProtoBuf.ProtoReader b){ int fieldNumber; while ((fieldNumber = b.ReadFieldHeader()) > 0) {switch (fieldNumber){
// The string is assigned only when ReadString returns non-null, so a present field never sets a
// merged instance's member to null.
case 1:if(a==null){global::Command.AddPartnerReq z=new global::Command.AddPartnerReq();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.name=x;} break;
case 2:if(a==null){global::Command.AddPartnerReq z=new global::Command.AddPartnerReq();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.address=x;} break;
case 3:if(a==null){global::Command.AddPartnerReq z=new global::Command.AddPartnerReq();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.contactName=x;} break;
case 4:if(a==null){global::Command.AddPartnerReq z=new global::Command.AddPartnerReq();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.contactNumber=x;} break;
// A repeated field is read as a run. After the first string, TryReadFieldHeader(nx) consumes the
// next header only if it carries the same number, 5, so consecutive entries are taken in one pass
// and any other header is left for the outer loop. Entries interleaved with other fields come back
// through this case again.
case 5:if(a==null){global::Command.AddPartnerReq z=new global::Command.AddPartnerReq();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ global::System.Collections.Generic.List<string> l=a.storeImgJson; if(l==null){l=new System.Collections.Generic.List<string>();} int nx=b.FieldNumber;do{l.Add(b.ReadString());}while(b.TryReadFieldHeader(nx)); } break;
case 6:if(a==null){global::Command.AddPartnerReq z=new global::Command.AddPartnerReq();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ global::System.Collections.Generic.List<string> l=a.credImgJson; if(l==null){l=new System.Collections.Generic.List<string>();} int nx=b.FieldNumber;do{l.Add(b.ReadString());}while(b.TryReadFieldHeader(nx)); } break;
// Any field number not listed above, such as 7, is copied into the object's extension data instead
// of being dropped. The matching Write appends that data after the known fields.
default:if(a==null){global::Command.AddPartnerReq z=new global::Command.AddPartnerReq();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}b.AppendExtensionData(a);break;
}}if(a==null){global::Command.AddPartnerReq z=new global::Command.AddPartnerReq();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}return a;}

/// <summary>
/// Writes three lists as independent repeated fields 1, 2 and 3, so their lengths need not match.
/// ClassId values go out unpacked, one varint per element with its own tag byte 24, which is (3
/// &lt;&lt; 3) | 0. A value of 5 becomes the two bytes 24, 5, while a negative value takes ten
/// bytes as a sign-extended varint.
/// </summary>
private static void Write(Command.MarketTypes a, ProtoBuf.ProtoWriter b){if(a.GetType()!=typeof(Command.MarketTypes)){TypeModel.ThrowUnexpectedSubtype(typeof(Command.MarketTypes),a.GetType()); }{ System.Collections.Generic.List<string>x=a.Type;if(x!=null){foreach(string y in x){ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(y,b);}}}{ System.Collections.Generic.List<string>x=a.TypeId;if(x!=null){foreach(string y in x){ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(y,b);}}}{ System.Collections.Generic.List<int>x=a.ClassId;if(x!=null){foreach(int y in x){ProtoBuf.ProtoWriter.WriteFieldHeader(3,ProtoBuf.WireType.Variant,b);ProtoBuf.ProtoWriter.WriteInt32(y,b);}}}ProtoBuf.ProtoWriter.AppendExtensionData(a,b);}
/// <summary>
/// The two string lists use the same run-reading pattern as the image lists of AddPartnerReq.
/// </summary>
private static Command.MarketTypes Read(Command.MarketTypes a,ProtoBuf.ProtoReader b){ int fieldNumber; while ((fieldNumber = b.ReadFieldHeader()) > 0) {switch (fieldNumber){
case 1:if(a==null){global::Command.MarketTypes z=new global::Command.MarketTypes();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ global::System.Collections.Generic.List<string> l=a.Type; if(l==null){l=new System.Collections.Generic.List<string>();} int nx=b.FieldNumber;do{l.Add(b.ReadString());}while(b.TryReadFieldHeader(nx)); } break;
case 2:if(a==null){global::Command.MarketTypes z=new global::Command.MarketTypes();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ global::System.Collections.Generic.List<string> l=a.TypeId; if(l==null){l=new System.Collections.Generic.List<string>();} int nx=b.FieldNumber;do{l.Add(b.ReadString());}while(b.TryReadFieldHeader(nx)); } break;
// ClassId accepts both encodings. When the wire type is String, the values are packed into one
// length-delimited block and read as varints until HasSubValue reports the block is used up.
// Otherwise each value has its own header and is read as a run, like the string lists. For
// example, the packed bytes 26, 2, 5, 7 yield 5 and 7 (26 is (3 << 3) | 2), the same result as the
// unpacked 24, 5, 24, 7 that Write produces.
case 3:if(a==null){global::Command.MarketTypes z=new global::Command.MarketTypes();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ global::System.Collections.Generic.List<int> l=a.ClassId; if(l==null){l=new System.Collections.Generic.List<int>();} if(b.WireType==ProtoBuf.WireType.String){ var tok=ProtoBuf.ProtoReader.StartSubItem(b);while(ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, b)){ l.Add(b.ReadInt32());}ProtoBuf.ProtoReader.EndSubItem(tok, b); } else { int nx=b.FieldNumber;do{l.Add(b.ReadInt32());}while(b.TryReadFieldHeader(nx)); } } break;
default:if(a==null){global::Command.MarketTypes z=new global::Command.MarketTypes();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}b.AppendExtensionData(a);break;
}}if(a==null){global::Command.MarketTypes z=new global::Command.MarketTypes();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}return a;}

/// <summary>
/// Each brand becomes its own field-1 entry with tag byte 10. A null list writes nothing here apart
/// from any extension data.
/// </summary>
private static void Write(Command.MarketBrands a, ProtoBuf.ProtoWriter b){if(a.GetType()!=typeof(Command.MarketBrands)){TypeModel.ThrowUnexpectedSubtype(typeof(Command.MarketBrands),a.GetType()); }{ System.Collections.Generic.List<string>x=a.Brand;if(x!=null){foreach(string y in x){ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(y,b);}}}ProtoBuf.ProtoWriter.AppendExtensionData(a,b);}
/// <summary>
/// A zero-length message leaves the loop at once and still returns a new MarketBrands from the
/// check after it.
/// </summary>
private static Command.MarketBrands Read(Command.MarketBrands a,ProtoBuf.ProtoReader b){ int fieldNumber; while ((fieldNumber = b.ReadFieldHeader()) > 0) {switch (fieldNumber){
case 1:if(a==null){global::Command.MarketBrands z=new global::Command.MarketBrands();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ global::System.Collections.Generic.List<string> l=a.Brand; if(l==null){l=new System.Collections.Generic.List<string>();} int nx=b.FieldNumber;do{l.Add(b.ReadString());}while(b.TryReadFieldHeader(nx)); } break;
default:if(a==null){global::Command.MarketBrands z=new global::Command.MarketBrands();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}b.AppendExtensionData(a);break;
}}if(a==null){global::Command.MarketBrands z=new global::Command.MarketBrands();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}return a;}

/// <summary>
/// Each item is nested: the field-1 header is followed by StartSubItem, the item's own Write and
/// EndSubItem. Together these give the item a length prefix, so a reader can tell where one item
/// ends and the next begins.
/// </summary>
private static void Write(Command.MarketItems a, ProtoBuf.ProtoWriter b){if(a.GetType()!=typeof(Command.MarketItems)){TypeModel.ThrowUnexpectedSubtype(typeof(Command.MarketItems),a.GetType()); }{ System.Collections.Generic.List<Command.MarketItem>x=a.Items;if(x!=null){foreach(Command.MarketItem y in x){ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.String,b);var token=ProtoBuf.ProtoWriter.StartSubItem(y,b);Write(y,b);ProtoBuf.ProtoWriter.EndSubItem(token,b);}}}ProtoBuf.ProtoWriter.AppendExtensionData(a,b);}
private static Command.MarketItems Read(Command.MarketItems a,ProtoBuf.ProtoReader b){ int fieldNumber; while ((fieldNumber = b.ReadFieldHeader()) > 0) {switch (fieldNumber){
// Each element is read between StartSubItem and EndSubItem, which limit the reader to that item's
// length so the nested Read loop ends at its boundary. The cast of null selects the MarketItem
// overload and makes it build a fresh object for every element instead of merging into a previous
// one.
case 1:if(a==null){global::Command.MarketItems z=new global::Command.MarketItems();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ global::System.Collections.Generic.List<global::Command.MarketItem> l=a.Items; if(l==null){l=new System.Collections.Generic.List<global::Command.MarketItem>();} int nx=b.FieldNumber;do{var tok=ProtoBuf.ProtoReader.StartSubItem(b);global::Command.MarketItem tmp=Read((global::Command.MarketItem) null,b);ProtoBuf.ProtoReader.EndSubItem(tok,b);l.Add(tmp);}while(b.TryReadFieldHeader(nx)); } break;
default:if(a==null){global::Command.MarketItems z=new global::Command.MarketItems();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}b.AppendExtensionData(a);break;
}}if(a==null){global::Command.MarketItems z=new global::Command.MarketItems();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}return a;}

/// <summary>
/// Strings are written only when non-null, but UpdateTime and CreateTime are always written. A zero
/// UpdateTime therefore still costs two bytes: tag byte 80, which is (10 &lt;&lt; 3) | 0, then 0.
/// The field numbers, not the member names, define the wire layout, so changing a number here would
/// break data written with the old one.
/// </summary>
private static void Write(Command.MarketItem a, ProtoBuf.ProtoWriter b){if(a.GetType()!=typeof(Command.MarketItem)){TypeModel.ThrowUnexpectedSubtype(typeof(Command.MarketItem),a.GetType()); }{ string x=a.Id; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.PartnerId; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.Brand; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(3,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.Name; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(4,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.About; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(5,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.City; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(6,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.County; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(7,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.ContactNumber; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(8,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.ImgJson; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(9,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{long x=a.UpdateTime;ProtoBuf.ProtoWriter.WriteFieldHeader(10,ProtoBuf.WireType.Variant,b);ProtoBuf.ProtoWriter.WriteInt64(x,b);}{long x=a.CreateTime;ProtoBuf.ProtoWriter.WriteFieldHeader(11,ProtoBuf.WireType.Variant,b);ProtoBuf.ProtoWriter.WriteInt64(x,b);}{ string x=a.Price; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(12,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.ProductType; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(13,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}ProtoBuf.ProtoWriter.AppendExtensionData(a,b);}
/// <summary>
/// Same loop and lazy creation as the other Read methods. Fields 1 to 9, 12 and 13 are strings, and
/// fields 10 and 11 are 64-bit varints.
/// </summary>
private static Command.MarketItem Read(Command.MarketItem a,ProtoBuf.ProtoReader b){ int fieldNumber; while ((fieldNumber = b.ReadFieldHeader()) > 0) {switch (fieldNumber){
case 1:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.Id=x;} break;
case 2:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.PartnerId=x;} break;
case 3:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.Brand=x;} break;
case 4:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.Name=x;} break;
case 5:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.About=x;} break;
case 6:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.City=x;} break;
case 7:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.County=x;} break;
case 8:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.ContactNumber=x;} break;
case 9:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.ImgJson=x;} break;
// The timestamps are value types and are assigned without a null check, so a field-10 entry of 0
// overwrites a nonzero time on a merged instance.
case 10:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{long x=b.ReadInt64();a.UpdateTime=x;} break;
case 11:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{long x=b.ReadInt64();a.CreateTime=x;} break;
case 12:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.Price=x;} break;
case 13:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ string x=b.ReadString(); if(x!=null)a.ProductType=x;} break;
default:if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}b.AppendExtensionData(a);break;
}}if(a==null){global::Command.MarketItem z=new global::Command.MarketItem();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}return a;}

/// <summary>
/// Follows the same layout as MarketItems, but for MarketItemV2: each element is written as a
/// length-prefixed field-1 sub-item through its own Write.
/// </summary>
private static void Write(Command.MarketItemsV2 a, ProtoBuf.ProtoWriter b){if(a.GetType()!=typeof(Command.MarketItemsV2)){TypeModel.ThrowUnexpectedSubtype(typeof(Command.MarketItemsV2),a.GetType()); }{ System.Collections.Generic.List<Command.MarketItemV2>x=a.Items;if(x!=null){foreach(Command.MarketItemV2 y in x){ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.String,b);var token=ProtoBuf.ProtoWriter.StartSubItem(y,b);Write(y,b);ProtoBuf.ProtoWriter.EndSubItem(token,b);}}}ProtoBuf.ProtoWriter.AppendExtensionData(a,b);}
private static Command.MarketItemsV2 Read(Command.MarketItemsV2 a,ProtoBuf.ProtoReader b){ int fieldNumber; while ((fieldNumber = b.ReadFieldHeader()) > 0) {switch (fieldNumber){
// The null cast selects the MarketItemV2 Read overload, which builds one new element per sub-item.
// The elements are read as a run while the headers keep field number 1.
case 1:if(a==null){global::Command.MarketItemsV2 z=new global::Command.MarketItemsV2();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}{ global::System.Collections.Generic.List<global::Command.MarketItemV2> l=a.Items; if(l==null){l=new System.Collections.Generic.List<global::Command.MarketItemV2>();} int nx=b.FieldNumber;do{var tok=ProtoBuf.ProtoReader.StartSubItem(b);global::Command.MarketItemV2 tmp=Read((global::Command.MarketItemV2) null,b);ProtoBuf.ProtoReader.EndSubItem(tok,b);l.Add(tmp);}while(b.TryReadFieldHeader(nx)); } break;
default:if(a==null){global::Command.MarketItemsV2 z=new global::Command.MarketItemsV2();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}b.AppendExtensionData(a);break;
}}if(a==null){global::Command.MarketItemsV2 z=new global::Command.MarketItemsV2();ProtoBuf.ProtoReader.NoteObject(z,b);a=z;}return a;}

/// <summary>
/// Unlike MarketItem, Id and Module are int32 varints that are always written, even when zero.
/// IsSale is always written too, as a varint 0 or 1. Its field number 17 needs a two-byte header,
/// because (17 &lt;&lt; 3) | 0 = 136 exceeds 127, so a false IsSale costs the three bytes 136, 1,
/// 0. The P0 to P5 strings occupy fields 4 to 9 and, like the other strings, are skipped when null.
/// </summary>
private static void Write(Command.MarketItemV2 a, ProtoBuf.ProtoWriter b){if(a.GetType()!=typeof(Command.MarketItemV2)){TypeModel.ThrowUnexpectedSubtype(typeof(Command.MarketItemV2),a.GetType()); }{int x=a.Id;ProtoBuf.ProtoWriter.WriteFieldHeader(1,ProtoBuf.WireType.Variant,b);ProtoBuf.ProtoWriter.WriteInt32(x,b);}{ string x=a.PartnerId; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(2,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{int x=a.Module;ProtoBuf.ProtoWriter.WriteFieldHeader(3,ProtoBuf.WireType.Variant,b);ProtoBuf.ProtoWriter.WriteInt32(x,b);}{ string x=a.P0; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(4,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.P1; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(5,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.P2; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(6,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.P3; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(7,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.P4; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(8,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.P5; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(9,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.About; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(10,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.ContactNumber; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(11,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.ImgJson; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(12,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{long x=a.UpdateTime;ProtoBuf.ProtoWriter.WriteFieldHeader(13,ProtoBuf.WireType.Variant,b);ProtoBuf.ProtoWriter.WriteInt64(x,b);}{long x=a.CreateTime;ProtoBuf.ProtoWriter.WriteFieldHeader(14,ProtoBuf.WireType.Variant,b);ProtoBuf.ProtoWriter.WriteInt64(x,b);}{ string x=a.Price; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(15,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{ string x=a.PartnerName; if(x!=null){ProtoBuf.ProtoWriter.WriteFieldHeader(16,ProtoBuf.WireType.String,b);ProtoBuf.ProtoWriter.WriteString(x,b);}}{bool x=a.IsSale;ProtoBuf.ProtoWriter.WriteFieldHeader(17,ProtoBuf.WireType.Variant,b);ProtoBuf.ProtoWriter.WriteBoolean(x,b);}ProtoBuf.ProtoWriter.AppendExtensionData(a,b);}
}
