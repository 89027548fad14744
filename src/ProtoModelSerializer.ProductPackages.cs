/*
 * Converts several message types to and from the protocol buffer wire format by hand, as part of a
 * TypeModel subclass. Each Write emits its known fields in ascending field-number order and then
 * appends any unknown fields kept from an earlier read. Each Read loops over field headers until
 * the message or sub-message ends. Nested messages and lists use a recursive Read or Write call
 * bracketed by StartSubItem and EndSubItem: PackageInfo holds CarPartImg and ProductPackage
 * entries, ProductPackage holds CarPartPrice entries, and Product3Imgs holds MaterailsConfig
 * entries. Field numbers and wire types must match between each Write and its Read, because the
 * wire carries only numbers, not property names.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class ProtoModelSerializer : TypeModel
{
    /// <summary>
    /// Fills a Product3Imgs from the reader, merging into the given instance if one is passed; the
    /// calls shown here pass null, so a new object is built. Fields 1 and 2 are single strings,
    /// field 3 is a repeated MaterailsConfig sub-message, field 4 is a repeated string, and any
    /// other number is kept as extension data.
    /// </summary>
    private static global::Command.Product3Imgs Read(global::Command.Product3Imgs instance, ProtoReader source)
    {
        int num;
        // ReadFieldHeader yields the next field number, or 0 once the current message or sub-item
        // is exhausted, which ends the loop. A repeated field number simply re-enters its case, so
        // for single values the last occurrence wins.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                // Every case creates the object on the first field it sees and calls NoteObject
                // right after creating it, so the reader registers the new object before its
                // contents are read. The guard repeats in each case because any field may arrive
                // first.
                if (instance == null) { instance = new global::Command.Product3Imgs(); ProtoReader.NoteObject(instance, source); }
                instance.Brand = source.ReadString();
                continue;
            case 2:
                if (instance == null) { instance = new global::Command.Product3Imgs(); ProtoReader.NoteObject(instance, source); }
                instance.BrandImg = source.ReadString();
                continue;
            case 3:
                if (instance == null) { instance = new global::Command.Product3Imgs(); ProtoReader.NoteObject(instance, source); }
                List<global::Command.MaterailsConfig> configs = instance.Configs;
                if (configs == null) { configs = new List<global::Command.MaterailsConfig>(); }
                // Saves the current field number so the do-while below keeps reading while the
                // next header repeats it. Entries written back to back are consumed in one pass; a
                // different number ends the loop and hands control back to the outer switch.
                int field = source.FieldNumber;
                do
                {
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes, so the nested Read stops at the sub-message's end instead of
                    // consuming the parent's later fields. EndSubItem closes that limit and
                    // restores the outer bounds; the two calls must stay paired for every entry.
                    var token = ProtoReader.StartSubItem(source);
                    // Passing null makes the nested reader build a fresh MaterailsConfig for each
                    // entry rather than reusing an earlier one.
                    var newItem = Read((global::Command.MaterailsConfig)null, source);
                    ProtoReader.EndSubItem(token, source);
                    configs.Add(newItem);
                } while (source.TryReadFieldHeader(field));
                continue;
            case 4:
                if (instance == null) { instance = new global::Command.Product3Imgs(); ProtoReader.NoteObject(instance, source); }
                List<string> sizeList = instance.SizeList;
                if (sizeList == null) { sizeList = new List<string>(); }
                // Repeated strings here are not packed: each entry has its own header and length.
                // Three sizes therefore arrive as three field-4 headers, and each is consumed by
                // one pass of the loop below.
                int field1 = source.FieldNumber;
                do
                {
                    sizeList.Add(source.ReadString());
                } while (source.TryReadFieldHeader(field1));
                continue;
            default:
                if (instance == null) { instance = new global::Command.Product3Imgs(); ProtoReader.NoteObject(instance, source); }
                // Unknown field numbers are copied into the instance's extension data rather than
                // dropped, so a later Write can emit them again through AppendExtensionData.
                source.AppendExtensionData(instance);
                continue;
            }
        }
        // Reached when the input held no fields at all, such as a zero-length sub-item. The caller
        // still receives a default object, never null.
        if (instance == null) { instance = new global::Command.Product3Imgs(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes a MaterailsConfig as eight optional string fields numbered 1 to 8. A null property is
    /// left out entirely, while an empty string is still written, with a zero length.
    /// </summary>
    private static void Write(global::Command.MaterailsConfig instance, ProtoWriter dest)
    {
        // Exact type check: an instance of a subclass throws rather than being written as its base
        // type, since only the base fields are known here. The instance must be non-null, because
        // GetType is called on it before anything else.
        if (instance.GetType() != typeof(global::Command.MaterailsConfig)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Command.MaterailsConfig), instance.GetType());
        if(instance.Img != null)
        {
            // The header is the varint (field << 3) | wire type. For field 1 with wire type
            // String, that is (1 << 3) | 2 = 10, a single byte, followed by the length-prefixed
            // UTF-8 text from WriteString.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Img, dest);
        }
        if(instance.PRM != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.PRM, dest);
        }
        if(instance.Id != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.Id, dest);
        }
        if(instance.Audio != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.Audio, dest);
        }
        if(instance.Model != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(instance.Model, dest);
        }
        if(instance.Name != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(instance.Name, dest);
        }
        if(instance.Price != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(instance.Price, dest);
        }
        if(instance.PackageId != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(instance.PackageId, dest);
        }
        // Runs after the known fields, so unknown fields captured when this object was read are
        // written back at the end of the message. Protobuf readers accept fields in any order, so
        // this position is harmless.
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Mirror of the Write above. Case numbers 1 to 8 must stay in step with the field numbers
    /// written there, or values land in the wrong properties. A property whose field never appears
    /// keeps whatever value the constructor gave it.
    /// </summary>
    private static global::Command.MaterailsConfig Read(global::Command.MaterailsConfig instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (instance == null) { instance = new global::Command.MaterailsConfig(); ProtoReader.NoteObject(instance, source); }
                instance.Img = source.ReadString();
                continue;
            case 2:
                if (instance == null) { instance = new global::Command.MaterailsConfig(); ProtoReader.NoteObject(instance, source); }
                instance.PRM = source.ReadString();
                continue;
            case 3:
                if (instance == null) { instance = new global::Command.MaterailsConfig(); ProtoReader.NoteObject(instance, source); }
                instance.Id = source.ReadString();
                continue;
            case 4:
                if (instance == null) { instance = new global::Command.MaterailsConfig(); ProtoReader.NoteObject(instance, source); }
                instance.Audio = source.ReadString();
                continue;
            case 5:
                if (instance == null) { instance = new global::Command.MaterailsConfig(); ProtoReader.NoteObject(instance, source); }
                instance.Model = source.ReadString();
                continue;
            case 6:
                if (instance == null) { instance = new global::Command.MaterailsConfig(); ProtoReader.NoteObject(instance, source); }
                instance.Name = source.ReadString();
                continue;
            case 7:
                if (instance == null) { instance = new global::Command.MaterailsConfig(); ProtoReader.NoteObject(instance, source); }
                instance.Price = source.ReadString();
                continue;
            case 8:
                if (instance == null) { instance = new global::Command.MaterailsConfig(); ProtoReader.NoteObject(instance, source); }
                instance.PackageId = source.ReadString();
                continue;
            default:
                if (instance == null) { instance = new global::Command.MaterailsConfig(); ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null) { instance = new global::Command.MaterailsConfig(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes PackageInfo in three parts. Each CarPartImg becomes its own field-1 sub-message, each
    /// ProductPackage its own field-2 sub-message, and BasePrice follows as field 3.
    /// </summary>
    private static void Write(global::Command.PackageInfo instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Command.PackageInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Command.PackageInfo), instance.GetType());
        if(instance.Imgs != null)
        {
            List<global::Command.CarPartImg> imgs = instance.Imgs;
            foreach (global::Command.CarPartImg colItem in imgs)
            {
                // The header is written once per element, so a list of two images yields two
                // field-1 entries. An empty list writes nothing, which the reader cannot tell
                // apart from a null list.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // StartSubItem and EndSubItem together produce the length prefix that wraps the
                // bytes the recursive Write emits for this element. They must stay paired, one
                // pair per element, or the framing of the outer message breaks.
                var token = ProtoWriter.StartSubItem(colItem, dest);
                Write(colItem, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        if(instance.Packages != null)
        {
            List<global::Command.ProductPackage> packages = instance.Packages;
            foreach (global::Command.ProductPackage colItem in packages)
            {
                // Header (2 << 3) | 2 = 18 precedes each package, and Write(ProductPackage) below
                // fills the sub-item, including its own nested part prices.
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                var token = ProtoWriter.StartSubItem(colItem, dest);
                Write(colItem, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        // BasePrice is written unconditionally, even at 0.0, as an 8-byte IEEE 754 double. Its
        // header is (3 << 3) | 1 = 25, since Fixed64 is wire type 1.
        ProtoWriter.WriteFieldHeader(3, WireType.Fixed64, dest);
        ProtoWriter.WriteDouble(instance.BasePrice, dest);
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Field 3 must be read with ReadDouble to match the Fixed64 wire type the writer uses. Fields
    /// 1 and 2 are read entry by entry through the CarPartImg and ProductPackage readers further
    /// down.
    /// </summary>
    private static global::Command.PackageInfo Read(global::Command.PackageInfo instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (instance == null) { instance = new global::Command.PackageInfo(); ProtoReader.NoteObject(instance, source); }
                List<global::Command.CarPartImg> imgs = instance.Imgs;
                if (imgs == null) { imgs = new List<global::Command.CarPartImg>(); }
                // Consecutive field-1 headers are taken in this inner loop. Field-1 entries that
                // arrive again after some other field re-enter this case from the outer switch.
                int field = source.FieldNumber;
                do
                {
                    List<global::Command.CarPartImg> list = imgs;
                    var token = ProtoReader.StartSubItem(source);
                    // Each image entry is decoded into a new CarPartImg inside its own
                    // length-limited sub-item.
                    var newItem = Read((global::Command.CarPartImg)null, source);
                    ProtoReader.EndSubItem(token, source);
                    list.Add(newItem);
                } while (source.TryReadFieldHeader(field));
                continue;
            case 2:
                if (instance == null) { instance = new global::Command.PackageInfo(); ProtoReader.NoteObject(instance, source); }
                List<global::Command.ProductPackage> packages = instance.Packages;
                if (packages == null) { packages = new List<global::Command.ProductPackage>(); }
                int field1 = source.FieldNumber;
                do
                {
                    List<global::Command.ProductPackage> list = packages;
                    var token = ProtoReader.StartSubItem(source);
                    // Each package entry is decoded by Read(ProductPackage), which itself recurses
                    // into CarPartPrice entries, so the nesting can go two sub-items deep here.
                    var newItem = Read((global::Command.ProductPackage)null, source);
                    ProtoReader.EndSubItem(token, source);
                    list.Add(newItem);
                } while (source.TryReadFieldHeader(field1));
                continue;
            case 3:
                if (instance == null) { instance = new global::Command.PackageInfo(); ProtoReader.NoteObject(instance, source); }
                // Consumes exactly eight bytes; reading this field with any other method would
                // misalign every field after it.
                instance.BasePrice = source.ReadDouble();
                continue;
            default:
                if (instance == null) { instance = new global::Command.PackageInfo(); ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null) { instance = new global::Command.PackageInfo(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes CarProductInfo as seven optional strings in fields 1 to 7, skipping any that are
    /// null. Because every field is a nullable string, an object whose properties are all null
    /// produces an empty body.
    /// </summary>
    private static void Write(global::Command.CarProductInfo instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Command.CarProductInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Command.CarProductInfo), instance.GetType());
        if(instance.Id != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Id, dest);
        }
        if(instance.Name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Name, dest);
        }
        if(instance.About != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(instance.About, dest);
        }
        if(instance.Img != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.Img, dest);
        }
        if(instance.ShortName != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(instance.ShortName, dest);
        }
        if(instance.EnglishName != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(instance.EnglishName, dest);
        }
        if(instance.TipImg != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(instance.TipImg, dest);
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the seven string fields back by number. A message with none of them yields a
    /// CarProductInfo whose properties keep their constructor values.
    /// </summary>
    private static global::Command.CarProductInfo Read(global::Command.CarProductInfo instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (instance == null) { instance = new global::Command.CarProductInfo(); ProtoReader.NoteObject(instance, source); }
                instance.Id = source.ReadString();
                continue;
            case 2:
                if (instance == null) { instance = new global::Command.CarProductInfo(); ProtoReader.NoteObject(instance, source); }
                instance.Name = source.ReadString();
                continue;
            case 3:
                if (instance == null) { instance = new global::Command.CarProductInfo(); ProtoReader.NoteObject(instance, source); }
                instance.About = source.ReadString();
                continue;
            case 4:
                if (instance == null) { instance = new global::Command.CarProductInfo(); ProtoReader.NoteObject(instance, source); }
                instance.Img = source.ReadString();
                continue;
            case 5:
                if (instance == null) { instance = new global::Command.CarProductInfo(); ProtoReader.NoteObject(instance, source); }
                instance.ShortName = source.ReadString();
                continue;
            case 6:
                if (instance == null) { instance = new global::Command.CarProductInfo(); ProtoReader.NoteObject(instance, source); }
                instance.EnglishName = source.ReadString();
                continue;
            case 7:
                if (instance == null) { instance = new global::Command.CarProductInfo(); ProtoReader.NoteObject(instance, source); }
                instance.TipImg = source.ReadString();
                continue;
            default:
                if (instance == null) { instance = new global::Command.CarProductInfo(); ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null) { instance = new global::Command.CarProductInfo(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes ProductPackage with mixed field kinds: strings in fields 1, 2, 4 and 5 are optional,
    /// Price in field 3 is always written, and field 6 repeats one CarPartPrice sub-message per
    /// list entry.
    /// </summary>
    private static void Write(global::Command.ProductPackage instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Command.ProductPackage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Command.ProductPackage), instance.GetType());
        if(instance.PackageId != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.PackageId, dest);
        }
        if(instance.ProductId != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.ProductId, dest);
        }
        // Price sits between the optional strings and is written even when zero. Every
        // ProductPackage body therefore holds at least these nine bytes: one header byte plus
        // eight value bytes.
        ProtoWriter.WriteFieldHeader(3, WireType.Fixed64, dest);
        ProtoWriter.WriteDouble(instance.Price, dest);
        if(instance.Name != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(instance.Name, dest);
        }
        if(instance.CarImg != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(instance.CarImg, dest);
        }
        if(instance.PartPrices != null)
        {
            List<global::Command.CarPartPrice> partPrices = instance.PartPrices;
            foreach (global::Command.CarPartPrice colItem in partPrices)
            {
                // Header (6 << 3) | 2 = 50 precedes each part price. The nested Write for
                // CarPartPrice emits that entry's Part and Price inside the sub-item.
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                var token = ProtoWriter.StartSubItem(colItem, dest);
                Write(colItem, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads ProductPackage back. Case 3 uses ReadDouble to match the writer's Fixed64, and case 6
    /// collects CarPartPrice entries through the nested reader, with one StartSubItem/EndSubItem
    /// pair per entry.
    /// </summary>
    private static global::Command.ProductPackage Read(global::Command.ProductPackage instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (instance == null) { instance = new global::Command.ProductPackage(); ProtoReader.NoteObject(instance, source); }
                instance.PackageId = source.ReadString();
                continue;
            case 2:
                if (instance == null) { instance = new global::Command.ProductPackage(); ProtoReader.NoteObject(instance, source); }
                instance.ProductId = source.ReadString();
                continue;
            case 3:
                if (instance == null) { instance = new global::Command.ProductPackage(); ProtoReader.NoteObject(instance, source); }
                instance.Price = source.ReadDouble();
                continue;
            case 4:
                if (instance == null) { instance = new global::Command.ProductPackage(); ProtoReader.NoteObject(instance, source); }
                instance.Name = source.ReadString();
                continue;
            case 5:
                if (instance == null) { instance = new global::Command.ProductPackage(); ProtoReader.NoteObject(instance, source); }
                instance.CarImg = source.ReadString();
                continue;
            case 6:
                if (instance == null) { instance = new global::Command.ProductPackage(); ProtoReader.NoteObject(instance, source); }
                List<global::Command.CarPartPrice> partPrices = instance.PartPrices;
                if (partPrices == null) { partPrices = new List<global::Command.CarPartPrice>(); }
                // Consecutive field-6 headers are consumed here, one part price per pass, until a
                // different field number or the end of this sub-item stops the loop.
                int field = source.FieldNumber;
                do
                {
                    List<global::Command.CarPartPrice> list = partPrices;
                    var token = ProtoReader.StartSubItem(source);
                    var newItem = Read((global::Command.CarPartPrice)null, source);
                    ProtoReader.EndSubItem(token, source);
                    list.Add(newItem);
                } while (source.TryReadFieldHeader(field));
                continue;
            default:
                if (instance == null) { instance = new global::Command.ProductPackage(); ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null) { instance = new global::Command.ProductPackage(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes CarPartImg as Part in field 1, encoded as a varint, followed by an optional Img
    /// string in field 2.
    /// </summary>
    private static void Write(global::Command.CarPartImg instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Command.CarPartImg)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Command.CarPartImg), instance.GetType());
        // Part is always written, zero included. Part = 3 costs header byte 0x08 then 0x03, while
        // a negative Part takes ten bytes, because protobuf int32 varints sign-extend to 64 bits.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(instance.Part, dest);
        if(instance.Img != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Img, dest);
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// ReadInt32 in case 1 matches the varint the writer uses for Part; if field 1 is absent, Part
    /// keeps its default.
    /// </summary>
    private static global::Command.CarPartImg Read(global::Command.CarPartImg instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (instance == null) { instance = new global::Command.CarPartImg(); ProtoReader.NoteObject(instance, source); }
                instance.Part = source.ReadInt32();
                continue;
            case 2:
                if (instance == null) { instance = new global::Command.CarPartImg(); ProtoReader.NoteObject(instance, source); }
                instance.Img = source.ReadString();
                continue;
            default:
                if (instance == null) { instance = new global::Command.CarPartImg(); ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null) { instance = new global::Command.CarPartImg(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes both CarPartPrice fields unconditionally, Part as a varint and Price as an 8-byte
    /// double. An entry with Part between 0 and 127 therefore takes 11 bytes: 1 + 1 for Part plus 1
    /// + 8 for Price.
    /// </summary>
    private static void Write(global::Command.CarPartPrice instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Command.CarPartPrice)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Command.CarPartPrice), instance.GetType());
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(instance.Part, dest);
        ProtoWriter.WriteFieldHeader(2, WireType.Fixed64, dest);
        ProtoWriter.WriteDouble(instance.Price, dest);
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads Part and Price back in the same number and wire-type pairing the writer uses. Entries
    /// arrive one per sub-item from Read(ProductPackage).
    /// </summary>
    private static global::Command.CarPartPrice Read(global::Command.CarPartPrice instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (instance == null) { instance = new global::Command.CarPartPrice(); ProtoReader.NoteObject(instance, source); }
                instance.Part = source.ReadInt32();
                continue;
            case 2:
                if (instance == null) { instance = new global::Command.CarPartPrice(); ProtoReader.NoteObject(instance, source); }
                instance.Price = source.ReadDouble();
                continue;
            default:
                if (instance == null) { instance = new global::Command.CarPartPrice(); ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null) { instance = new global::Command.CarPartPrice(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes LoginReq as two optional strings, Account in field 1 and Pass in field 2, leaving out
    /// whichever is null.
    /// </summary>
    private static void Write(global::Command.LoginReq instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Command.LoginReq)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Command.LoginReq), instance.GetType());
        if(instance.Account != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(instance.Account, dest);
        }
        if(instance.Pass != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(instance.Pass, dest);
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads Account and Pass back by field number. Any other field is kept as extension data, so a
    /// round trip through Write preserves it.
    /// </summary>
    private static global::Command.LoginReq Read(global::Command.LoginReq instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (instance == null) { instance = new global::Command.LoginReq(); ProtoReader.NoteObject(instance, source); }
                instance.Account = source.ReadString();
                continue;
            case 2:
                if (instance == null) { instance = new global::Command.LoginReq(); ProtoReader.NoteObject(instance, source); }
                instance.Pass = source.ReadString();
                continue;
            default:
                if (instance == null) { instance = new global::Command.LoginReq(); ProtoReader.NoteObject(instance, source); }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null) { instance = new global::Command.LoginReq(); ProtoReader.NoteObject(instance, source); }
        return instance;
    }
}
