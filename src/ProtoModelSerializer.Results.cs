/*
 * Serializes and deserializes the shop's result messages and the registration request with
 * protobuf-net, using one static Write and one static Read per message type, chosen by overload on
 * the message type. Every result message has a single repeated field numbered 1, written as one
 * length-delimited entry per list element. Nested elements are handed to the overload for the
 * element type between StartSubItem and EndSubItem calls. Readers loop over field headers until
 * the reader reports zero, create the target object lazily, and send unknown field numbers into
 * the object's extension data. Writers end by appending that extension data, so unrecognized
 * fields survive a read-then-write round trip.
 */
using System;
  
  public sealed partial class ProtoModelSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Merges a serialized car-brand list into a, or into a new instance when a is null, and always
    /// returns a non-null object. Field 1 carries one CarBrand sub-message per entry; any other
    /// field number goes to the extension data.
    /// </summary>
    private static Command.GetCarBrandListResult Read(Command.GetCarBrandListResult a, global::ProtoBuf.ProtoReader b)
    {
      // ReadFieldHeader returns zero at the end of the message or of the current sub-item, which
      // ends the loop; a positive value is the field number whose header was just consumed.
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            // The instance is built only when the first field arrives, so a caller-supplied a is
            // filled in place; NoteObject registers the new instance with the reader before any
            // nested data is read.
            if(a == null) {
              Command.GetCarBrandListResult obj = new Command.GetCarBrandListResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            // When Brands already holds a list, entries are appended to it, so merging into an
            // existing result adds brands rather than replacing them.
            global::System.Collections.Generic.List<Command.CarBrand> brands = a.Brands;
            if(brands == null) {
              brands = new global::System.Collections.Generic.List<Command.CarBrand>();
            }
            // Kept so the loop below can keep consuming consecutive entries of this same field
            // without going back through the switch.
            int fieldNumber = b.FieldNumber;
            do {
              // StartSubItem reads the length prefix and limits the reader to that one CarBrand;
              // EndSubItem checks that the limit was reached and restores the outer one, so the
              // pair must stay balanced around the nested read.
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
              // Passing null makes the CarBrand overload create a fresh element for each entry
              // instead of merging into an earlier one.
              Command.CarBrand item = Read((Command.CarBrand)null, b);
              global::ProtoBuf.ProtoReader.EndSubItem(token, b);
              // TryReadFieldHeader consumes the next header only when it is field 1 again and
              // otherwise leaves it for the outer loop. Example: headers 1, 1, 1, 5 read three
              // brands here, and then field 5 reaches the default case.
              brands.Add(item);
            } while (b.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if(a == null) {
              Command.GetCarBrandListResult obj = new Command.GetCarBrandListResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            // Unknown fields are stored on a rather than skipped, which lets the matching writer
            // replay them later.
            b.AppendExtensionData(a);
            continue;
        }
      }
      // An empty payload has no fields, so the object is made here; the method never returns null.
      if(a == null) {
        Command.GetCarBrandListResult empty = new Command.GetCarBrandListResult();
        global::ProtoBuf.ProtoReader.NoteObject(empty, b);
        a = empty;
      }
      return a;
    }

    
    /// <summary>
    /// Writes each car as its own field-1 entry with wire type String, which is a length-delimited
    /// sub-message; the tag byte is (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    private static void Write(Command.GetCarByBrandResult a, global::ProtoBuf.ProtoWriter b)
    {
      // Only the exact type is accepted. A subclass could carry fields this writer does not emit,
      // so ThrowUnexpectedSubtype rejects it instead of silently dropping data.
      if (a.GetType() != typeof(Command.GetCarByBrandResult)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetCarByBrandResult), a.GetType());
      }
      // A null list and an empty list both produce no field-1 entries, so a reader cannot tell
      // them apart. Three cars produce three consecutive tagged entries in list order.
      if(a.Cars != null) {
        foreach(var item in a.Cars) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
          // StartSubItem receives the element so the writer can track it while nested; EndSubItem
          // then fills in the length prefix for the bytes written between the two calls.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, b);
          Write(item, b);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
      }
      // Written after the known field, so any unknown fields that Read captured are emitted again.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Mirrors the writer above: consecutive field-1 entries become Car elements decoded by the Car
    /// overload and merged into the existing Cars list when one is present.
    /// </summary>
    private static Command.GetCarByBrandResult Read(Command.GetCarByBrandResult a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if(a == null) {
              Command.GetCarByBrandResult obj = new Command.GetCarByBrandResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            global::System.Collections.Generic.List<Command.Car> cars = a.Cars;
            if(cars == null) {
              cars = new global::System.Collections.Generic.List<Command.Car>();
            }
            int fieldNumber = b.FieldNumber;
            // Entries of field 1 that are separated by some other field come back through case 1
            // on a later pass, so they are still collected, in wire order.
            do {
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
              Command.Car item = Read((Command.Car)null, b);
              global::ProtoBuf.ProtoReader.EndSubItem(token, b);
              cars.Add(item);
            } while (b.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if(a == null) {
              Command.GetCarByBrandResult obj = new Command.GetCarByBrandResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            // Keeps unrecognized fields for the round trip through the matching Write.
            b.AppendExtensionData(a);
            continue;
        }
      }
      // Same end-of-input rule as the other readers: a message with no fields yields a new, empty
      // GetCarByBrandResult.
      if(a == null) {
        Command.GetCarByBrandResult empty = new Command.GetCarByBrandResult();
        global::ProtoBuf.ProtoReader.NoteObject(empty, b);
        a = empty;
      }
      return a;
    }





    /// <summary>
    /// Brands are plain strings, so each one is written directly after a field-1 String header with
    /// no sub-item bracket; WriteString emits the UTF-8 byte length and then the bytes.
    /// </summary>
    private static void Write(Command.GetCarProductBrandResult a, global::ProtoBuf.ProtoWriter b)
    {
      if (a.GetType() != typeof(Command.GetCarProductBrandResult)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetCarProductBrandResult), a.GetType());
      }
      if(a.Brands != null) {
        // Two brands produce two entries, each made of tag byte 10, a length and the string bytes,
        // in list order; a null list writes nothing.
        foreach(var item in a.Brands) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
          global::ProtoBuf.ProtoWriter.WriteString(item, b);
        }
      }
      // Unknown fields captured during reading follow the brand entries.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Collects repeated strings from field 1; because they are scalars, each one is read straight
    /// from the reader without a sub-item bracket.
    /// </summary>
    private static Command.GetCarProductBrandResult Read(Command.GetCarProductBrandResult a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if(a == null) {
              Command.GetCarProductBrandResult obj = new Command.GetCarProductBrandResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            global::System.Collections.Generic.List<string> brands = a.Brands;
            if(brands == null) {
              brands = new global::System.Collections.Generic.List<string>();
            }
            int fieldNumber = b.FieldNumber;
            // Each ReadString consumes a length prefix and that many bytes; further headers for
            // field 1 keep the list growing in wire order.
            do {
              brands.Add(b.ReadString());
            } while (b.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if(a == null) {
              Command.GetCarProductBrandResult obj = new Command.GetCarProductBrandResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            // Any field other than 1 is kept as extension data instead of being discarded.
            b.AppendExtensionData(a);
            continue;
        }
      }
      // A message with no fields still returns a new instance rather than null.
      if(a == null) {
        Command.GetCarProductBrandResult empty = new Command.GetCarProductBrandResult();
        global::ProtoBuf.ProtoReader.NoteObject(empty, b);
        a = empty;
      }
      return a;
    }





    /// <summary>
    /// Same layout as the GetCarProduct1ListResult writer: field 1 holds one CarProductInfo
    /// sub-message per product, so the bytes of either message can be read as the other.
    /// </summary>
    private static void Write(Command.GetCarProductListResult a, global::ProtoBuf.ProtoWriter b)
    {
      if (a.GetType() != typeof(Command.GetCarProductListResult)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetCarProductListResult), a.GetType());
      }
      if(a.Products != null) {
        foreach(var item in a.Products) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
          // The element's own fields are written by the CarProductInfo overload inside this
          // bracket, and EndSubItem then records their total length.
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, b);
          Write(item, b);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
      }
      // Appended after the products so unknown fields read earlier are written back out.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Product entries are decoded through the CarProductInfo overload; a list already present in
    /// Products gets the new entries appended after its existing ones.
    /// </summary>
    private static Command.GetCarProductListResult Read(Command.GetCarProductListResult a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if(a == null) {
              Command.GetCarProductListResult obj = new Command.GetCarProductListResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            global::System.Collections.Generic.List<Command.CarProductInfo> products = a.Products;
            if(products == null) {
              products = new global::System.Collections.Generic.List<Command.CarProductInfo>();
            }
            // Captured once so the do-while below reads every consecutive field-1 entry without
            // returning to the switch.
            int fieldNumber = b.FieldNumber;
            do {
              // Limits the reader to one product's bytes; EndSubItem throws if the nested read
              // stops short of or overruns that length.
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
              Command.CarProductInfo item = Read((Command.CarProductInfo)null, b);
              global::ProtoBuf.ProtoReader.EndSubItem(token, b);
              products.Add(item);
            } while (b.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if(a == null) {
              Command.GetCarProductListResult obj = new Command.GetCarProductListResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            // Unrecognized fields are kept on the object for the writer.
            b.AppendExtensionData(a);
            continue;
        }
      }
      // An empty product message yields an empty result object, never null.
      if(a == null) {
        Command.GetCarProductListResult empty = new Command.GetCarProductListResult();
        global::ProtoBuf.ProtoReader.NoteObject(empty, b);
        a = empty;
      }
      return a;
    }

    /// <summary>
    /// Rejects subclasses before writing anything, so a partly written message is never produced
    /// for a derived type.
    /// </summary>
    private static void Write(Command.GetCarProduct1ListResult a, global::ProtoBuf.ProtoWriter b)
    {
      if (a.GetType() != typeof(Command.GetCarProduct1ListResult)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetCarProduct1ListResult), a.GetType());
      }
      if(a.Products != null) {
        foreach(var item in a.Products) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, b);
          // Uses the same CarProductInfo overload as GetCarProductListResult, so both messages
          // encode each product identically.
          Write(item, b);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
      }
      global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Identical in structure to the GetCarProductListResult reader: repeated field 1 becomes
    /// CarProductInfo elements, and every other field goes to extension data.
    /// </summary>
    private static Command.GetCarProduct1ListResult Read(Command.GetCarProduct1ListResult a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if(a == null) {
              Command.GetCarProduct1ListResult obj = new Command.GetCarProduct1ListResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            global::System.Collections.Generic.List<Command.CarProductInfo> products = a.Products;
            if(products == null) {
              products = new global::System.Collections.Generic.List<Command.CarProductInfo>();
            }
            int fieldNumber = b.FieldNumber;
            do {
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
              // A null argument makes the overload build a new CarProductInfo for each entry.
              Command.CarProductInfo item = Read((Command.CarProductInfo)null, b);
              global::ProtoBuf.ProtoReader.EndSubItem(token, b);
              products.Add(item);
            } while (b.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if(a == null) {
              Command.GetCarProduct1ListResult obj = new Command.GetCarProduct1ListResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            // Keeps unknown fields so they can be written back unchanged.
            b.AppendExtensionData(a);
            continue;
        }
      }
      // Guarantees a non-null result when the input held no fields.
      if(a == null) {
        Command.GetCarProduct1ListResult empty = new Command.GetCarProduct1ListResult();
        global::ProtoBuf.ProtoReader.NoteObject(empty, b);
        a = empty;
      }
      return a;
    }
    



    /// <summary>
    /// Each Product1Imgs element is nested as a length-delimited field-1 entry, and the element's
    /// own fields are written by its overload inside the sub-item.
    /// </summary>
    private static void Write(Command.GetProduct1ImgsResult a, global::ProtoBuf.ProtoWriter b)
    {
      if (a.GetType() != typeof(Command.GetProduct1ImgsResult)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetProduct1ImgsResult), a.GetType());
      }
      if(a.Imgs != null) {
        foreach(var item in a.Imgs) {
          // Wire type String here means length-prefixed, which is how protobuf carries nested
          // messages as well as text.
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, b);
          Write(item, b);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
      }
      // Extension data goes last, after all image entries.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Decodes repeated Product1Imgs entries from field 1 and merges them into an existing Imgs
    /// list when a is supplied with one.
    /// </summary>
    private static Command.GetProduct1ImgsResult Read(Command.GetProduct1ImgsResult a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if(a == null) {
              Command.GetProduct1ImgsResult obj = new Command.GetProduct1ImgsResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            global::System.Collections.Generic.List<Command.Product1Imgs> imgs = a.Imgs;
            if(imgs == null) {
              imgs = new global::System.Collections.Generic.List<Command.Product1Imgs>();
            }
            int fieldNumber = b.FieldNumber;
            do {
              // The sub-item bracket scopes the Product1Imgs reader to one entry, so its own field
              // loop stops at that entry's end and does not read into the next one.
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
              Command.Product1Imgs item = Read((Command.Product1Imgs)null, b);
              global::ProtoBuf.ProtoReader.EndSubItem(token, b);
              imgs.Add(item);
            } while (b.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if(a == null) {
              Command.GetProduct1ImgsResult obj = new Command.GetProduct1ImgsResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            // Field numbers other than 1 are preserved, not dropped.
            b.AppendExtensionData(a);
            continue;
        }
      }
      // Returns a fresh empty result when the input had no fields.
      if(a == null) {
        Command.GetProduct1ImgsResult empty = new Command.GetProduct1ImgsResult();
        global::ProtoBuf.ProtoReader.NoteObject(empty, b);
        a = empty;
      }
      return a;
    }

    /// <summary>
    /// Writes Product2Imgs entries exactly as the Product1Imgs writer does, differing only in the
    /// element type passed to the nested overload.
    /// </summary>
    private static void Write(Command.GetProduct2ImgsResult a, global::ProtoBuf.ProtoWriter b)
    {
      if (a.GetType() != typeof(Command.GetProduct2ImgsResult)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetProduct2ImgsResult), a.GetType());
      }
      if(a.Imgs != null) {
        foreach(var item in a.Imgs) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, b);
          // The element's fields are encoded by the Product2Imgs overload between the sub-item
          // calls.
          Write(item, b);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
      }
      // Replays unknown fields captured on read.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Reads repeated Product2Imgs sub-messages from field 1; other fields go to the extension data
    /// on a.
    /// </summary>
    private static Command.GetProduct2ImgsResult Read(Command.GetProduct2ImgsResult a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if(a == null) {
              Command.GetProduct2ImgsResult obj = new Command.GetProduct2ImgsResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            global::System.Collections.Generic.List<Command.Product2Imgs> imgs = a.Imgs;
            if(imgs == null) {
              imgs = new global::System.Collections.Generic.List<Command.Product2Imgs>();
            }
            // Allows a run of consecutive field-1 entries to be read in one pass of the loop.
            int fieldNumber = b.FieldNumber;
            do {
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
              Command.Product2Imgs item = Read((Command.Product2Imgs)null, b);
              global::ProtoBuf.ProtoReader.EndSubItem(token, b);
              imgs.Add(item);
            } while (b.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if(a == null) {
              Command.GetProduct2ImgsResult obj = new Command.GetProduct2ImgsResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            // Unknown fields are attached to the object so a later Write can reproduce them.
            b.AppendExtensionData(a);
            continue;
        }
      }
      // No fields at all still produces a non-null GetProduct2ImgsResult.
      if(a == null) {
        Command.GetProduct2ImgsResult empty = new Command.GetProduct2ImgsResult();
        global::ProtoBuf.ProtoReader.NoteObject(empty, b);
        a = empty;
      }
      return a;
    }

    /// <summary>
    /// Third image-list writer: Product3Imgs entries, one length-delimited field-1 entry each,
    /// followed by any extension data.
    /// </summary>
    private static void Write(Command.GetProduct3ImgsResult a, global::ProtoBuf.ProtoWriter b)
    {
      // An exact-type check, the same as in every writer here; a derived instance throws before
      // any bytes are written.
      if (a.GetType() != typeof(Command.GetProduct3ImgsResult)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.GetProduct3ImgsResult), a.GetType());
      }
      if(a.Imgs != null) {
        foreach(var item in a.Imgs) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, b);
          // Nested fields of each Product3Imgs are handled by its own overload.
          Write(item, b);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
      }
      global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Decodes repeated Product3Imgs entries; a caller-supplied a is updated in place and returned.
    /// </summary>
    private static Command.GetProduct3ImgsResult Read(Command.GetProduct3ImgsResult a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if(a == null) {
              Command.GetProduct3ImgsResult obj = new Command.GetProduct3ImgsResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            global::System.Collections.Generic.List<Command.Product3Imgs> imgs = a.Imgs;
            if(imgs == null) {
              imgs = new global::System.Collections.Generic.List<Command.Product3Imgs>();
            }
            int fieldNumber = b.FieldNumber;
            do {
              // Each entry is bounded by its length prefix before the Product3Imgs reader runs.
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
              Command.Product3Imgs item = Read((Command.Product3Imgs)null, b);
              global::ProtoBuf.ProtoReader.EndSubItem(token, b);
              imgs.Add(item);
            } while (b.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if(a == null) {
              Command.GetProduct3ImgsResult obj = new Command.GetProduct3ImgsResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            // Preserves fields that this reader does not map.
            b.AppendExtensionData(a);
            continue;
        }
      }
      // An empty message still yields an object.
      if(a == null) {
        Command.GetProduct3ImgsResult empty = new Command.GetProduct3ImgsResult();
        global::ProtoBuf.ProtoReader.NoteObject(empty, b);
        a = empty;
      }
      return a;
    }
    
    /// <summary>
    /// Writes each ClientOrderInfo from Orders as a field-1 sub-message; a null Orders list writes
    /// no entries.
    /// </summary>
    private static void Write(Command.QueryOrderResult a, global::ProtoBuf.ProtoWriter b)
    {
      if (a.GetType() != typeof(Command.QueryOrderResult)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.QueryOrderResult), a.GetType());
      }
      if(a.Orders != null) {
        foreach(var item in a.Orders) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, b);
          // The order's own fields are written by the ClientOrderInfo overload, nested inside this
          // length-prefixed entry.
          Write(item, b);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
      }
      // Unknown fields are written after the orders.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Reads repeated ClientOrderInfo sub-messages from field 1, appending to an existing Orders
    /// list when the caller supplied one.
    /// </summary>
    private static Command.QueryOrderResult Read(Command.QueryOrderResult a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if(a == null) {
              Command.QueryOrderResult obj = new Command.QueryOrderResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            global::System.Collections.Generic.List<Command.ClientOrderInfo> orders = a.Orders;
            if(orders == null) {
              orders = new global::System.Collections.Generic.List<Command.ClientOrderInfo>();
            }
            int fieldNumber = b.FieldNumber;
            // Consecutive order entries are read here; a non-matching header is left for the outer
            // loop.
            do {
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
              Command.ClientOrderInfo item = Read((Command.ClientOrderInfo)null, b);
              global::ProtoBuf.ProtoReader.EndSubItem(token, b);
              orders.Add(item);
            } while (b.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if(a == null) {
              Command.QueryOrderResult obj = new Command.QueryOrderResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            // Any other field number is kept as extension data on the result.
            b.AppendExtensionData(a);
            continue;
        }
      }
      // Returns an empty QueryOrderResult when there were no fields.
      if(a == null) {
        Command.QueryOrderResult empty = new Command.QueryOrderResult();
        global::ProtoBuf.ProtoReader.NoteObject(empty, b);
        a = empty;
      }
      return a;
    }
    
    /// <summary>
    /// The Orders property here holds OrderNoteInfo elements, each written as a field-1 sub-message
    /// in list order.
    /// </summary>
    private static void Write(Command.QueryOrderNoteResult a, global::ProtoBuf.ProtoWriter b)
    {
      if (a.GetType() != typeof(Command.QueryOrderNoteResult)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.QueryOrderNoteResult), a.GetType());
      }
      if(a.Orders != null) {
        foreach(var item in a.Orders) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, b);
          // Each note's fields are encoded by the OrderNoteInfo overload inside the sub-item.
          Write(item, b);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
      }
      // Extension data follows the note entries.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Decodes repeated OrderNoteInfo entries from field 1 into Orders, merging with an existing
    /// list when one is present.
    /// </summary>
    private static Command.QueryOrderNoteResult Read(Command.QueryOrderNoteResult a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if(a == null) {
              Command.QueryOrderNoteResult obj = new Command.QueryOrderNoteResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            global::System.Collections.Generic.List<Command.OrderNoteInfo> orders = a.Orders;
            if(orders == null) {
              orders = new global::System.Collections.Generic.List<Command.OrderNoteInfo>();
            }
            int fieldNumber = b.FieldNumber;
            do {
              // The bracket keeps the nested note reader inside its own length, and EndSubItem
              // verifies that the whole entry was consumed.
              global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
              Command.OrderNoteInfo item = Read((Command.OrderNoteInfo)null, b);
              global::ProtoBuf.ProtoReader.EndSubItem(token, b);
              orders.Add(item);
            } while (b.TryReadFieldHeader(fieldNumber));
            continue;
          default:
            if(a == null) {
              Command.QueryOrderNoteResult obj = new Command.QueryOrderNoteResult();
              global::ProtoBuf.ProtoReader.NoteObject(obj, b);
              a = obj;
            }
            // Unmapped fields are stored, not skipped.
            b.AppendExtensionData(a);
            continue;
        }
      }
      // A message with no fields yields a new, empty note result.
      if(a == null) {
        Command.QueryOrderNoteResult empty = new Command.QueryOrderNoteResult();
        global::ProtoBuf.ProtoReader.NoteObject(empty, b);
        a = empty;
      }
      return a;
    }
    





    /// <summary>
    /// Writes the registration request as four fields in ascending order: Account, Pass and Code as
    /// strings in fields 1 to 3, then ReqType as a varint in field 4.
    /// </summary>
    private static void Write(Command.RegReq a, global::ProtoBuf.ProtoWriter b)
    {
      if (a.GetType() != typeof(Command.RegReq)) {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.RegReq), a.GetType());
      }
      // A null string is left out entirely, so on reading the matching property keeps whatever
      // value it already had.
      if(a.Account != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Account, b);
      }
      if(a.Pass != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Pass, b);
      }
      // Code follows the same null rule as Account and Pass: it is written only when set.
      if(a.Code != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(a.Code, b);
      }
      // ReqType is written even when zero: tag (4 << 3) | 0 = 32 followed by the varint, so 0
      // takes two bytes and 300 takes three (32, 0xAC, 0x02); a negative value is sign-extended by
      // WriteInt32 to a ten-byte varint.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(a.ReqType, b);
      // Unknown fields from an earlier read come after field 4.
      global::ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Fields may arrive in any order, and repeated ones overwrite: if field 1 appears twice, the
    /// last Account read wins.
    /// </summary>
    private static Command.RegReq Read(Command.RegReq a, global::ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
          // Shared by the three string cases so each can check the value it read before assigning
          // it.
          string tmpString;
        switch (num)
        {
          case 1:
            if(a == null) {
              Command.RegReq obj_a = new Command.RegReq();
              global::ProtoBuf.ProtoReader.NoteObject(obj_a, b);
              a = obj_a;
            }
            tmpString = b.ReadString();
            // Only a non-null value replaces Account, leaving a previously set value in place
            // otherwise.
            if(tmpString != null) {
              a.Account = tmpString;
            }
            continue;
          case 2:
            if(a == null) {
              Command.RegReq obj_a = new Command.RegReq();
              global::ProtoBuf.ProtoReader.NoteObject(obj_a, b);
              a = obj_a;
            }
            tmpString = b.ReadString();
            // Same guard for Pass: a value is assigned only when one was read.
            if(tmpString != null) {
              a.Pass = tmpString;
            }
            continue;
          case 3:
            if(a == null) {
              Command.RegReq obj_a = new Command.RegReq();
              global::ProtoBuf.ProtoReader.NoteObject(obj_a, b);
              a = obj_a;
            }
            tmpString = b.ReadString();
            // Same guard for Code.
            if(tmpString != null) {
              a.Code = tmpString;
            }
            continue;
          case 4:
            if(a == null) {
              Command.RegReq obj_a = new Command.RegReq();
              global::ProtoBuf.ProtoReader.NoteObject(obj_a, b);
              a = obj_a;
            }
            // ReadInt32 decodes the varint and narrows it to 32 bits, so the ten-byte negative
            // encoding from the writer comes back as the same negative number.
            int _t_ReqType = b.ReadInt32();
            a.ReqType = _t_ReqType;
            continue;
          default:
            if(a == null) {
              Command.RegReq obj_a = new Command.RegReq();
              global::ProtoBuf.ProtoReader.NoteObject(obj_a, b);
              a = obj_a;
            }
            // Unknown fields are stored on the request so they survive being written again.
            b.AppendExtensionData(a);
            continue;
        }
      }
      // If no field arrived at all, a fresh RegReq is returned so callers never receive null; its
      // properties then keep whatever a new RegReq starts with.
      if(a == null) {
        Command.RegReq obj = new Command.RegReq();
        global::ProtoBuf.ProtoReader.NoteObject(obj, b);
        a = obj;
      }
      return a;
    }

  }
