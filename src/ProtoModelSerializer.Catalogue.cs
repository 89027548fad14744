/*
 * Encodes and decodes a nested catalogue tree in protocol buffer wire format, using one
 * hand-written Write and Read pair per type. Products holds YearCar entries, each YearCar holds a
 * year and CarBrand entries, and each CarBrand holds strings and Car entries. The Product*Imgs
 * types carry brand or material strings plus MaterailsConfig sub-messages. Writers recurse through
 * StartSubItem and EndSubItem so each child is length-prefixed inside its parent, and readers
 * mirror this by calling the child Read between the reader's StartSubItem and EndSubItem. Unknown
 * fields are kept through AppendExtensionData on both sides, so they survive a read-then-write
 * round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoModelSerializer : TypeModel {
    /// <summary>
    /// Static map from a Type to an int, sized up front for 11 entries so it need not grow while
    /// that many are added.
    /// </summary>
    static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>(11);

    /// <summary>
    /// Writes each Years entry as field 1, a length-delimited sub-message. A null Years list and an
    /// empty one both write nothing, so the reader cannot tell them apart.
    /// </summary>
    static void Write(Command.Products obj, ProtoWriter writer) {
        // The runtime type must match exactly: a subclass instance throws here instead of being
        // cut down to the base fields.
        if (obj.GetType() != typeof(Command.Products)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.Products), obj.GetType());
        if (obj.Years != null) {
            foreach (Command.YearCar item in obj.Years) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem reserves the length prefix for the child. Its token must reach
                // EndSubItem after the child's fields are written, so the prefix covers exactly
                // those bytes. For field 1 with WireType.String the header byte is (1 << 3) | 2 =
                // 10.
                var tok = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        // Unknown fields kept by an earlier Read are written back after the known ones.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of the current sub-item or
    /// stream. obj is created only when first needed, and again at the end if it is still null, so
    /// an empty input yields a new Products and never null.
    /// </summary>
    static Command.Products Read(Command.Products obj, ProtoReader reader) {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            // Field 1 is handled in the else branch. Every other field number drops out of this
            // empty branch to the extension-data step below.
            if (num != 1) {
            } else {
                // NoteObject registers the new instance with the reader as soon as it exists,
                // before any children are read.
                if (obj == null) { obj = new Command.Products(); ProtoReader.NoteObject(obj, reader); }
                var list = obj.Years ?? new List<Command.YearCar>();
                // The field number is captured because TryReadFieldHeader needs it to recognise
                // the next entry of the same run.
                int fieldNumber = reader.FieldNumber;
                // Repeated entries of one field usually sit next to each other. This inner loop
                // keeps reading YearCar sub-messages while the next header is still field 1.
                // TryReadFieldHeader leaves a different header unread for the outer loop, and a
                // later, separate run of field 1 enters this branch again.
                do {
                    SubItemToken tok = ProtoReader.StartSubItem(reader);
                    // Passing null makes the child Read build a fresh YearCar instead of filling
                    // an existing one.
                    var sub = Read((Command.YearCar)null, reader);
                    ProtoReader.EndSubItem(tok, reader);
                    list.Add(sub);
                } while (reader.TryReadFieldHeader(fieldNumber));
                // Skips the extension-data step, which is only for unrecognised fields.
                continue;
            }
            // Unrecognised fields go into obj's extension data instead of being dropped, so a
            // later Write can emit them again.
            if (obj == null) { obj = new Command.Products(); ProtoReader.NoteObject(obj, reader); }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) { obj = new Command.Products(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes fields 1 to 3 as strings in ascending order and leaves out any that are null. An
    /// empty string is still written, as a header followed by a zero length.
    /// </summary>
    static void Write(Command.CarProduct obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(Command.CarProduct)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.CarProduct), obj.GetType());
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(obj.Id, writer); }
        if (obj.Brand != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(obj.Brand, writer); }
        if (obj.Name != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, writer); ProtoWriter.WriteString(obj.Name, writer); }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Each known field number sets one string property. If a field appears more than once, the
    /// last value wins, because each read overwrites the property.
    /// </summary>
    static Command.CarProduct Read(Command.CarProduct obj, ProtoReader reader) {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
                if (num != 2) {
                    if (num != 3) {
                        // Any number other than 1, 2 and 3 lands here, including numbers from a
                        // newer layout.
                        if (obj == null) { obj = new Command.CarProduct(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                    } else {
                        if (obj == null) { obj = new Command.CarProduct(); ProtoReader.NoteObject(obj, reader); }
                        string value = reader.ReadString();
                        // The null check keeps the property's current value if ReadString yields
                        // null.
                        if (value != null) obj.Name = value;
                    }
                } else {
                    if (obj == null) { obj = new Command.CarProduct(); ProtoReader.NoteObject(obj, reader); }
                    string value = reader.ReadString();
                    if (value != null) obj.Brand = value;
                }
            } else {
                if (obj == null) { obj = new Command.CarProduct(); ProtoReader.NoteObject(obj, reader); }
                string value = reader.ReadString();
                if (value != null) obj.Id = value;
            }
        }
        if (obj == null) { obj = new Command.CarProduct(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Year is always written, even when it is 0, because an int has no null case to skip. Brands
    /// follows as repeated field 2 sub-messages.
    /// </summary>
    static void Write(Command.YearCar obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(Command.YearCar)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.YearCar), obj.GetType());
        int year = obj.Year;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // WriteInt32 writes a plain varint. A year of 2020 becomes the two bytes 0xE4 0x0F after
        // the header byte (1 << 3) | 0 = 8. A negative value takes ten bytes because it is
        // sign-extended to 64 bits.
        ProtoWriter.WriteInt32(year, writer);
        if (obj.Brands != null) {
            foreach (Command.CarBrand item in obj.Brands) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var tok = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirrors the YearCar writer: field 1 sets Year and field 2 reads a run of CarBrand
    /// sub-messages. A message without field 1 leaves Year at the new instance's value.
    /// </summary>
    static Command.YearCar Read(Command.YearCar obj, ProtoReader reader) {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
                if (num != 2) {
                    if (obj == null) { obj = new Command.YearCar(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                } else {
                    if (obj == null) { obj = new Command.YearCar(); ProtoReader.NoteObject(obj, reader); }
                    // The brands read in the loop below are added to this list, one per
                    // sub-message.
                    var list = obj.Brands ?? new List<Command.CarBrand>();
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken tok = ProtoReader.StartSubItem(reader);
                        var sub = Read((Command.CarBrand)null, reader);
                        ProtoReader.EndSubItem(tok, reader);
                        list.Add(sub);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                }
            } else {
                if (obj == null) { obj = new Command.YearCar(); ProtoReader.NoteObject(obj, reader); }
                int value = reader.ReadInt32();
                // Year is assigned directly, so a later field 1 in the same message overrides an
                // earlier one.
                obj.Year = value;
            }
        }
        if (obj == null) { obj = new Command.YearCar(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes four optional strings as fields 1 to 4, then each BrandModels entry as a field 5
    /// sub-message through the Car writer.
    /// </summary>
    static void Write(Command.CarBrand obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(Command.CarBrand)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.CarBrand), obj.GetType());
        if (obj.Brand != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(obj.Brand, writer); }
        if (obj.BrandCN != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(obj.BrandCN, writer); }
        if (obj.Py != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, writer); ProtoWriter.WriteString(obj.Py, writer); }
        if (obj.Img != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, writer); ProtoWriter.WriteString(obj.Img, writer); }
        // Each Car is nested inside this brand's length prefix, so a brand and its models stay in
        // one sub-message.
        if (obj.BrandModels != null) {
            foreach (Command.Car item in obj.BrandModels) {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                var tok = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fields 1 to 4 fill Brand, BrandCN, Py and Img, field 5 reads Car sub-messages, and anything
    /// else is kept as extension data. The nested tests check one number at a time, so the order of
    /// fields in the input does not matter.
    /// </summary>
    static Command.CarBrand Read(Command.CarBrand obj, ProtoReader reader) {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
                if (num != 2) {
                    if (num != 3) {
                        if (num != 4) {
                            if (num != 5) {
                                if (obj == null) { obj = new Command.CarBrand(); ProtoReader.NoteObject(obj, reader); }
                                reader.AppendExtensionData(obj);
                            } else {
                                if (obj == null) { obj = new Command.CarBrand(); ProtoReader.NoteObject(obj, reader); }
                                // Each Car is read with a null target, so every entry is a new
                                // instance added to this list.
                                var list = obj.BrandModels ?? new List<Command.Car>();
                                int fieldNumber = reader.FieldNumber;
                                do {
                                    SubItemToken tok = ProtoReader.StartSubItem(reader);
                                    var sub = Read((Command.Car)null, reader);
                                    ProtoReader.EndSubItem(tok, reader);
                                    list.Add(sub);
                                } while (reader.TryReadFieldHeader(fieldNumber));
                            }
                        } else {
                            if (obj == null) { obj = new Command.CarBrand(); ProtoReader.NoteObject(obj, reader); }
                            string value = reader.ReadString();
                            if (value != null) obj.Img = value;
                        }
                    } else {
                        if (obj == null) { obj = new Command.CarBrand(); ProtoReader.NoteObject(obj, reader); }
                        string value = reader.ReadString();
                        if (value != null) obj.Py = value;
                    }
                } else {
                    if (obj == null) { obj = new Command.CarBrand(); ProtoReader.NoteObject(obj, reader); }
                    string value = reader.ReadString();
                    if (value != null) obj.BrandCN = value;
                }
            } else {
                if (obj == null) { obj = new Command.CarBrand(); ProtoReader.NoteObject(obj, reader); }
                string value = reader.ReadString();
                if (value != null) obj.Brand = value;
            }
        }
        if (obj == null) { obj = new Command.CarBrand(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// The strings in fields 1 to 7 and 9 are written only when non-null. ServiceStatus, Year,
    /// LockDemoUser and ModelVersion are always written, so a zero or false value still costs a
    /// header byte and one value byte.
    /// </summary>
    static void Write(Command.Car obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(Command.Car)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.Car), obj.GetType());
        if (obj.Id != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(obj.Id, writer); }
        if (obj.Brand != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(obj.Brand, writer); }
        if (obj.BrandCN != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, writer); ProtoWriter.WriteString(obj.BrandCN, writer); }
        if (obj.Model != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, writer); ProtoWriter.WriteString(obj.Model, writer); }
        if (obj.SubModel != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, writer); ProtoWriter.WriteString(obj.SubModel, writer); }
        if (obj.Series != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, writer); ProtoWriter.WriteString(obj.Series, writer); }
        if (obj.Img != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, writer); ProtoWriter.WriteString(obj.Img, writer); }
        int serviceStatus = obj.ServiceStatus;
        // Field 8 is written between the string fields, so the output stays in field-number order:
        // 1 to 7, 8, 9, 10, 11, then 20.
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(serviceStatus, writer);
        if (obj.ModelAsset != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, writer); ProtoWriter.WriteString(obj.ModelAsset, writer); }
        int year = obj.Year;
        ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoWriter.WriteInt32(year, writer);
        bool lockDemoUser = obj.LockDemoUser;
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        // A boolean is written as a one-byte varint, 1 for true and 0 for false.
        ProtoWriter.WriteBoolean(lockDemoUser, writer);
        int modelVersion = obj.ModelVersion;
        // ModelVersion uses field 20, so 12 to 19 stay unused here. Its varint header is (20 << 3)
        // | 0 = 160, which needs two bytes, 0xA0 0x01.
        ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
        ProtoWriter.WriteInt32(modelVersion, writer);
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Dispatches on the field number through nested comparisons. The nesting only sets which test
    /// runs first and has no effect on the result.
    /// </summary>
    static Command.Car Read(Command.Car obj, ProtoReader reader) {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
                if (num != 2) {
                    if (num != 3) {
                        if (num != 4) {
                            if (num != 5) {
                                if (num != 6) {
                                    if (num != 7) {
                                        if (num != 8) {
                                            if (num != 9) {
                                                if (num != 10) {
                                                    if (num != 11) {
                                                        // Field 20 is the last number checked. Fields 12 to
                                                        // 19 and any others fall through to the
                                                        // extension-data step.
                                                        if (num != 20) {
                                                            if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                                                            reader.AppendExtensionData(obj);
                                                        } else {
                                                            if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                                                            int value = reader.ReadInt32();
                                                            obj.ModelVersion = value;
                                                        }
                                                    } else {
                                                        if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                                                        // A missing field 11 leaves LockDemoUser at the new
                                                        // instance's value, just as missing fields 8, 10 and
                                                        // 20 do for the other numbers.
                                                        bool value = reader.ReadBoolean();
                                                        obj.LockDemoUser = value;
                                                    }
                                                } else {
                                                    if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                                                    int value = reader.ReadInt32();
                                                    obj.Year = value;
                                                }
                                            } else {
                                                if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                                                string value = reader.ReadString();
                                                if (value != null) obj.ModelAsset = value;
                                            }
                                        } else {
                                            if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                                            int value = reader.ReadInt32();
                                            obj.ServiceStatus = value;
                                        }
                                    } else {
                                        if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                                        string value = reader.ReadString();
                                        if (value != null) obj.Img = value;
                                    }
                                } else {
                                    if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                                    string value = reader.ReadString();
                                    if (value != null) obj.Series = value;
                                }
                            } else {
                                if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                                string value = reader.ReadString();
                                if (value != null) obj.SubModel = value;
                            }
                        } else {
                            if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                            string value = reader.ReadString();
                            if (value != null) obj.Model = value;
                        }
                    } else {
                        if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                        string value = reader.ReadString();
                        if (value != null) obj.BrandCN = value;
                    }
                } else {
                    if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                    string value = reader.ReadString();
                    if (value != null) obj.Brand = value;
                }
            } else {
                if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
                string value = reader.ReadString();
                if (value != null) obj.Id = value;
            }
        }
        if (obj == null) { obj = new Command.Car(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes only Brand, as field 1, followed by any extension data.
    /// </summary>
    static void Write(Command.Product0Info obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(Command.Product0Info)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.Product0Info), obj.GetType());
        if (obj.Brand != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(obj.Brand, writer); }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Follows the same pattern as the other readers with a single known field. Every other number
    /// goes to extension data.
    /// </summary>
    static Command.Product0Info Read(Command.Product0Info obj, ProtoReader reader) {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
                if (obj == null) { obj = new Command.Product0Info(); ProtoReader.NoteObject(obj, reader); }
                reader.AppendExtensionData(obj);
            } else {
                if (obj == null) { obj = new Command.Product0Info(); ProtoReader.NoteObject(obj, reader); }
                string value = reader.ReadString();
                if (value != null) obj.Brand = value;
            }
        }
        if (obj == null) { obj = new Command.Product0Info(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes Material as field 1, then each Configs entry as a length-delimited field 2
    /// sub-message.
    /// </summary>
    static void Write(Command.Product1Imgs obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(Command.Product1Imgs)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.Product1Imgs), obj.GetType());
        if (obj.Material != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(obj.Material, writer); }
        if (obj.Configs != null) {
            foreach (Command.MaterailsConfig item in obj.Configs) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var tok = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Field 1 sets Material. Runs of field 2 are read as MaterailsConfig sub-messages through the
    /// matching reader, each with a null target.
    /// </summary>
    static Command.Product1Imgs Read(Command.Product1Imgs obj, ProtoReader reader) {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
                if (num != 2) {
                    if (obj == null) { obj = new Command.Product1Imgs(); ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                } else {
                    if (obj == null) { obj = new Command.Product1Imgs(); ProtoReader.NoteObject(obj, reader); }
                    var list = obj.Configs ?? new List<Command.MaterailsConfig>();
                    int fieldNumber = reader.FieldNumber;
                    do {
                        SubItemToken tok = ProtoReader.StartSubItem(reader);
                        var sub = Read((Command.MaterailsConfig)null, reader);
                        ProtoReader.EndSubItem(tok, reader);
                        list.Add(sub);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                }
            } else {
                if (obj == null) { obj = new Command.Product1Imgs(); ProtoReader.NoteObject(obj, reader); }
                string value = reader.ReadString();
                if (value != null) obj.Material = value;
            }
        }
        if (obj == null) { obj = new Command.Product1Imgs(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Same shape as Product1Imgs, but with two strings, Brand and BrandImg, so Configs moves to
    /// field 3.
    /// </summary>
    static void Write(Command.Product2Imgs obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(Command.Product2Imgs)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.Product2Imgs), obj.GetType());
        if (obj.Brand != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(obj.Brand, writer); }
        if (obj.BrandImg != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(obj.BrandImg, writer); }
        if (obj.Configs != null) {
            foreach (Command.MaterailsConfig item in obj.Configs) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                var tok = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Here field 3 carries MaterailsConfig entries, while Product1Imgs uses field 2 for them.
    /// Field numbers belong to each message and do not carry across types.
    /// </summary>
    static Command.Product2Imgs Read(Command.Product2Imgs obj, ProtoReader reader) {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (num != 1) {
                if (num != 2) {
                    if (num != 3) {
                        if (obj == null) { obj = new Command.Product2Imgs(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                    } else {
                        if (obj == null) { obj = new Command.Product2Imgs(); ProtoReader.NoteObject(obj, reader); }
                        var list = obj.Configs ?? new List<Command.MaterailsConfig>();
                        int fieldNumber = reader.FieldNumber;
                        do {
                            SubItemToken tok = ProtoReader.StartSubItem(reader);
                            var sub = Read((Command.MaterailsConfig)null, reader);
                            ProtoReader.EndSubItem(tok, reader);
                            list.Add(sub);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    }
                } else {
                    if (obj == null) { obj = new Command.Product2Imgs(); ProtoReader.NoteObject(obj, reader); }
                    string value = reader.ReadString();
                    if (value != null) obj.BrandImg = value;
                }
            } else {
                if (obj == null) { obj = new Command.Product2Imgs(); ProtoReader.NoteObject(obj, reader); }
                string value = reader.ReadString();
                if (value != null) obj.Brand = value;
            }
        }
        if (obj == null) { obj = new Command.Product2Imgs(); ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Follows the Product2Imgs layout for fields 1 to 3 and adds SizeList as field 4.
    /// </summary>
    static void Write(Command.Product3Imgs obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(Command.Product3Imgs)) TypeModel.ThrowUnexpectedSubtype(typeof(Command.Product3Imgs), obj.GetType());
        if (obj.Brand != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(obj.Brand, writer); }
        if (obj.BrandImg != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); ProtoWriter.WriteString(obj.BrandImg, writer); }
        if (obj.Configs != null) {
            foreach (Command.MaterailsConfig item in obj.Configs) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                var tok = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(tok, writer);
            }
        }
        if (obj.SizeList != null) {
            // Each size string gets its own header and length prefix instead of one packed block,
            // because protobuf packing applies only to scalar numeric types.
            foreach (string item in obj.SizeList) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(item, writer);
            }
        }
        // Extension data goes last, after SizeList, as in every other writer.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
