/*
 * Maps five market message classes in the Command namespace to and from protocol buffer wire
 * format, using protobuf-net's ProtoReader and ProtoWriter. Each Read method walks field headers
 * until the reader reports no more. It creates the target object on first need, routes known field
 * numbers to properties and keeps unknown ones as extension data. Each Write method rejects
 * subclasses and emits fields in ascending number order. It skips null strings but always emits
 * integers and booleans, then replays stored extension data. A Read and the matching Write for a
 * type must agree on every field number and wire type, or round trips drop or misread values.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoModelSerializer : TypeModel {
	/// <summary>
	/// Decodes a MarketItemV2 whose fields run from 1 to 17; value may be null, in which case an
	/// instance is built on the first field or at the end. Passing an existing instance merges into
	/// it: fields absent from the stream keep their current values, and a field repeated in the
	/// stream ends with its last occurrence.
	/// </summary>
	private static Command.MarketItemV2 Read(Command.MarketItemV2 value, ProtoReader source) {
		// ReadFieldHeader returns 0 at the end of the message or enclosing group, which ends the
		// loop; each case must consume its field's payload, since continue goes straight to the
		// next header.
		while (source.ReadFieldHeader() > 0) {
			switch (source.FieldNumber) {
				// Unknown field numbers are kept rather than skipped, so a message from a newer
				// schema can be written back with those fields intact by the AppendExtensionData
				// call in a Write method.
				default: {
					// Creating the object only when a field arrives, and noting it with the reader
					// right away, registers it for protobuf-net reference tracking before its
					// contents are filled; the same guard repeats in every case so whichever field
					// comes first does the creation.
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					source.AppendExtensionData(value);
					continue;
				}
				case 1: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					// Fields 1 and 2 carry Id and PartnerId here; the request readers below start
					// at field 3 and send 1 and 2 to extension data instead.
					value.Id = source.ReadInt32();
					continue;
				}
				case 2: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					// A null result leaves the property untouched, so a merge target keeps its
					// earlier string instead of being cleared.
					string text = source.ReadString();
					if (text != null) {
						value.PartnerId = text;
					}
					continue;
				}
				case 3: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					value.Module = source.ReadInt32();
					continue;
				}
				case 4: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P0 = text;
					}
					continue;
				}
				case 5: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P1 = text;
					}
					continue;
				}
				case 6: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P2 = text;
					}
					continue;
				}
				case 7: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P3 = text;
					}
					continue;
				}
				case 8: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P4 = text;
					}
					continue;
				}
				case 9: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P5 = text;
					}
					continue;
				}
				case 10: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.About = text;
					}
					continue;
				}
				case 11: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.ContactNumber = text;
					}
					continue;
				}
				case 12: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.ImgJson = text;
					}
					continue;
				}
				case 13: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					// Both timestamps are read with ReadInt64, so values beyond the 32-bit range
					// survive intact.
					value.UpdateTime = source.ReadInt64();
					continue;
				}
				case 14: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					value.CreateTime = source.ReadInt64();
					continue;
				}
				case 15: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						// Price is a string in this type, unlike the Int32 Price carried by all
						// four request types.
						value.Price = text;
					}
					continue;
				}
				case 16: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.PartnerName = text;
					}
					continue;
				}
				case 17: {
					if (value == null) {
						value = new Command.MarketItemV2();
						ProtoReader.NoteObject(value, source);
					}
					// Field 17's tag is (17 << 3) | 0 = 136, which needs a two-byte varint; any
					// nonzero varint payload reads as true.
					value.IsSale = source.ReadBoolean();
					continue;
				}
			}
		}
		// An empty message yields no headers, so without this step a null input would come back
		// null; here it becomes a default-constructed instance, meaning the method never returns
		// null.
		if (value == null) {
			value = new Command.MarketItemV2();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// Encodes an AddMarketItemReq as fields 3 to 11: eight optional strings followed by the Price
	/// varint, in ascending field order. value must not be null, since GetType is called on it
	/// first.
	/// </summary>
	private static void Write(Command.AddMarketItemReq value, ProtoWriter dest) {
		// Only the exact type is accepted; a subclass would carry members this method knows
		// nothing about, so it is rejected instead of being written partially.
		if (value.GetType() != typeof(Command.AddMarketItemReq)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(Command.AddMarketItemReq), value.GetType());
		}
		// Null strings are omitted entirely, so the reader leaves the matching property as it was;
		// an empty string is still written as a header plus a zero length.
		string brand = value.Brand;
		if (brand != null) {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(brand, dest);
		}
		string name = value.Name;
		if (name != null) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(name, dest);
		}
		string about = value.About;
		if (about != null) {
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(about, dest);
		}
		string city = value.City;
		if (city != null) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			ProtoWriter.WriteString(city, dest);
		}
		string county = value.County;
		if (county != null) {
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
			ProtoWriter.WriteString(county, dest);
		}
		string contactNumber = value.ContactNumber;
		if (contactNumber != null) {
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			ProtoWriter.WriteString(contactNumber, dest);
		}
		string imgJson = value.ImgJson;
		if (imgJson != null) {
			ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
			ProtoWriter.WriteString(imgJson, dest);
		}
		string typeId = value.TypeId;
		if (typeId != null) {
			ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
			ProtoWriter.WriteString(typeId, dest);
		}
		// Price has no null state and is written unconditionally; a price of 0 costs two bytes,
		// tag (11 << 3) | 0 = 88 then 0, and a negative price is sign-extended to a ten-byte
		// varint under protobuf int32 rules.
		int price = value.Price;
		ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
		ProtoWriter.WriteInt32(price, dest);
		// Re-emits any unknown fields captured by a previous Read on this object, after all known
		// fields.
		ProtoWriter.AppendExtensionData(value, dest);
	}

	/// <summary>
	/// Decodes the layout written by the Write above; field numbers outside 3 to 11, including 1
	/// and 2, fall to the default branch and go into extension data.
	/// </summary>
	private static Command.AddMarketItemReq Read(Command.AddMarketItemReq value, ProtoReader source) {
		while (source.ReadFieldHeader() > 0) {
			switch (source.FieldNumber) {
				default: {
					if (value == null) {
						value = new Command.AddMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					source.AppendExtensionData(value);
					continue;
				}
				case 3: {
					if (value == null) {
						value = new Command.AddMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.Brand = text;
					}
					continue;
				}
				case 4: {
					if (value == null) {
						value = new Command.AddMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.Name = text;
					}
					continue;
				}
				case 5: {
					if (value == null) {
						value = new Command.AddMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.About = text;
					}
					continue;
				}
				case 6: {
					if (value == null) {
						value = new Command.AddMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.City = text;
					}
					continue;
				}
				case 7: {
					if (value == null) {
						value = new Command.AddMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.County = text;
					}
					continue;
				}
				case 8: {
					if (value == null) {
						value = new Command.AddMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.ContactNumber = text;
					}
					continue;
				}
				case 9: {
					if (value == null) {
						value = new Command.AddMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.ImgJson = text;
					}
					continue;
				}
				case 10: {
					if (value == null) {
						value = new Command.AddMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.TypeId = text;
					}
					continue;
				}
				case 11: {
					if (value == null) {
						value = new Command.AddMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					// A repeated field 11 simply overwrites, so the last Price in the stream wins.
					value.Price = source.ReadInt32();
					continue;
				}
			}
		}
		// Same empty-message rule as the other readers: the caller always gets an instance.
		if (value == null) {
			value = new Command.AddMarketItemReq();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// Encodes AddMarketItemReqV2 as fields 3 to 15. Module, Price and IsSale are always present on
	/// the wire; P0 through P5, About, ContactNumber, ImgJson and TypeId only when non-null.
	/// </summary>
	private static void Write(Command.AddMarketItemReqV2 value, ProtoWriter dest) {
		if (value.GetType() != typeof(Command.AddMarketItemReqV2)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(Command.AddMarketItemReqV2), value.GetType());
		}
		// Module is written even when zero, so a decoded message always sets it explicitly rather
		// than leaving a prior value in a merge target.
		int module = value.Module;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
		ProtoWriter.WriteInt32(module, dest);
		// P0 to P5 take consecutive fields 4 to 9; the locals p to p6 are shifted by one from the
		// property names, so p2 holds P1 and p6 holds P5.
		string p = value.P0;
		if (p != null) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(p, dest);
		}
		string p2 = value.P1;
		if (p2 != null) {
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(p2, dest);
		}
		string p3 = value.P2;
		if (p3 != null) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			ProtoWriter.WriteString(p3, dest);
		}
		string p4 = value.P3;
		if (p4 != null) {
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
			ProtoWriter.WriteString(p4, dest);
		}
		string p5 = value.P4;
		if (p5 != null) {
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			ProtoWriter.WriteString(p5, dest);
		}
		string p6 = value.P5;
		if (p6 != null) {
			ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
			ProtoWriter.WriteString(p6, dest);
		}
		string about = value.About;
		if (about != null) {
			ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
			ProtoWriter.WriteString(about, dest);
		}
		string contactNumber = value.ContactNumber;
		if (contactNumber != null) {
			ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
			ProtoWriter.WriteString(contactNumber, dest);
		}
		string imgJson = value.ImgJson;
		if (imgJson != null) {
			ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
			ProtoWriter.WriteString(imgJson, dest);
		}
		string typeId = value.TypeId;
		if (typeId != null) {
			ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
			ProtoWriter.WriteString(typeId, dest);
		}
		int price = value.Price;
		ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
		ProtoWriter.WriteInt32(price, dest);
		// A boolean goes out as a one-byte varint, 0 or 1, so false is still sent after its header
		// (15 << 3) | 0 = 120.
		bool isSale = value.IsSale;
		ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
		ProtoWriter.WriteBoolean(isSale, dest);
		// Unknown fields follow the known ones, as in the other writers.
		ProtoWriter.AppendExtensionData(value, dest);
	}

	/// <summary>
	/// Mirrors the Write above: field numbers 3 to 15 match it one for one, and anything else is
	/// kept as extension data.
	/// </summary>
	private static Command.AddMarketItemReqV2 Read(Command.AddMarketItemReqV2 value, ProtoReader source) {
		while (source.ReadFieldHeader() > 0) {
			switch (source.FieldNumber) {
				default: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					source.AppendExtensionData(value);
					continue;
				}
				case 3: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					value.Module = source.ReadInt32();
					continue;
				}
				case 4: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P0 = text;
					}
					continue;
				}
				case 5: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P1 = text;
					}
					continue;
				}
				case 6: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P2 = text;
					}
					continue;
				}
				case 7: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P3 = text;
					}
					continue;
				}
				case 8: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P4 = text;
					}
					continue;
				}
				case 9: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.P5 = text;
					}
					continue;
				}
				case 10: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.About = text;
					}
					continue;
				}
				case 11: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.ContactNumber = text;
					}
					continue;
				}
				case 12: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.ImgJson = text;
					}
					continue;
				}
				case 13: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.TypeId = text;
					}
					continue;
				}
				case 14: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					value.Price = source.ReadInt32();
					continue;
				}
				// Field 15 means IsSale here but an Int32 Id in EditMarketItemReqV2, so bytes of
				// one type decoded as the other would misplace that value.
				case 15: {
					if (value == null) {
						value = new Command.AddMarketItemReqV2();
						ProtoReader.NoteObject(value, source);
					}
					value.IsSale = source.ReadBoolean();
					continue;
				}
			}
		}
		// Empty input still produces an instance.
		if (value == null) {
			value = new Command.AddMarketItemReqV2();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// Encodes EditMarketItemReq with the same fields 3 to 11 as AddMarketItemReq plus a string Id
	/// at field 12; an AddMarketItemReq payload therefore decodes as an EditMarketItemReq with Id
	/// simply not set.
	/// </summary>
	private static void Write(Command.EditMarketItemReq value, ProtoWriter dest) {
		if (value.GetType() != typeof(Command.EditMarketItemReq)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(Command.EditMarketItemReq), value.GetType());
		}
		string brand = value.Brand;
		if (brand != null) {
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(brand, dest);
		}
		string name = value.Name;
		if (name != null) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(name, dest);
		}
		string about = value.About;
		if (about != null) {
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(about, dest);
		}
		string city = value.City;
		if (city != null) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			ProtoWriter.WriteString(city, dest);
		}
		string county = value.County;
		if (county != null) {
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
			ProtoWriter.WriteString(county, dest);
		}
		string contactNumber = value.ContactNumber;
		if (contactNumber != null) {
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			ProtoWriter.WriteString(contactNumber, dest);
		}
		string imgJson = value.ImgJson;
		if (imgJson != null) {
			ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
			ProtoWriter.WriteString(imgJson, dest);
		}
		string typeId = value.TypeId;
		if (typeId != null) {
			ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
			ProtoWriter.WriteString(typeId, dest);
		}
		int price = value.Price;
		ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
		ProtoWriter.WriteInt32(price, dest);
		// Id is a string here, so it is skipped when null, unlike the Int32 Id of
		// EditMarketItemReqV2, which is always written.
		string id = value.Id;
		if (id != null) {
			ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
			ProtoWriter.WriteString(id, dest);
		}
		ProtoWriter.AppendExtensionData(value, dest);
	}

	/// <summary>
	/// Reads fields 3 to 12 in any order; the switch does not depend on the ascending order that
	/// Write produces.
	/// </summary>
	private static Command.EditMarketItemReq Read(Command.EditMarketItemReq value, ProtoReader source) {
		while (source.ReadFieldHeader() > 0) {
			switch (source.FieldNumber) {
				default: {
					if (value == null) {
						value = new Command.EditMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					source.AppendExtensionData(value);
					continue;
				}
				case 3: {
					if (value == null) {
						value = new Command.EditMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.Brand = text;
					}
					continue;
				}
				case 4: {
					if (value == null) {
						value = new Command.EditMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.Name = text;
					}
					continue;
				}
				case 5: {
					if (value == null) {
						value = new Command.EditMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.About = text;
					}
					continue;
				}
				case 6: {
					if (value == null) {
						value = new Command.EditMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.City = text;
					}
					continue;
				}
				case 7: {
					if (value == null) {
						value = new Command.EditMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.County = text;
					}
					continue;
				}
				case 8: {
					if (value == null) {
						value = new Command.EditMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.ContactNumber = text;
					}
					continue;
				}
				case 9: {
					if (value == null) {
						value = new Command.EditMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.ImgJson = text;
					}
					continue;
				}
				case 10: {
					if (value == null) {
						value = new Command.EditMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.TypeId = text;
					}
					continue;
				}
				case 11: {
					if (value == null) {
						value = new Command.EditMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					value.Price = source.ReadInt32();
					continue;
				}
				// Field 12 is the only one beyond the Add layout; a message lacking it leaves Id
				// at whatever the instance already holds.
				case 12: {
					if (value == null) {
						value = new Command.EditMarketItemReq();
						ProtoReader.NoteObject(value, source);
					}
					string text = source.ReadString();
					if (text != null) {
						value.Id = text;
					}
					continue;
				}
			}
		}
		// Same guarantee of a non-null result for empty input.
		if (value == null) {
			value = new Command.EditMarketItemReq();
			ProtoReader.NoteObject(value, source);
		}
		return value;
	}

	/// <summary>
	/// Encodes EditMarketItemReqV2 with the AddMarketItemReqV2 layout for fields 3 to 14, then an
	/// Int32 Id at field 15 where the Add variant puts IsSale; no IsSale is written here.
	/// </summary>
	private static void Write(Command.EditMarketItemReqV2 value, ProtoWriter dest) {
		if (value.GetType() != typeof(Command.EditMarketItemReqV2)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(Command.EditMarketItemReqV2), value.GetType());
		}
		int module = value.Module;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
		ProtoWriter.WriteInt32(module, dest);
		string p = value.P0;
		if (p != null) {
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(p, dest);
		}
		string p2 = value.P1;
		if (p2 != null) {
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(p2, dest);
		}
		string p3 = value.P2;
		if (p3 != null) {
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			ProtoWriter.WriteString(p3, dest);
		}
		string p4 = value.P3;
		if (p4 != null) {
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
			ProtoWriter.WriteString(p4, dest);
		}
		string p5 = value.P4;
		if (p5 != null) {
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			ProtoWriter.WriteString(p5, dest);
		}
		string p6 = value.P5;
		if (p6 != null) {
			ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
			ProtoWriter.WriteString(p6, dest);
		}
		string about = value.About;
		if (about != null) {
			ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
			ProtoWriter.WriteString(about, dest);
		}
		string contactNumber = value.ContactNumber;
		if (contactNumber != null) {
			ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
			ProtoWriter.WriteString(contactNumber, dest);
		}
		string imgJson = value.ImgJson;
		if (imgJson != null) {
			ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
			ProtoWriter.WriteString(imgJson, dest);
		}
		string typeId = value.TypeId;
		if (typeId != null) {
			ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
			ProtoWriter.WriteString(typeId, dest);
		}
		int price = value.Price;
		ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
		ProtoWriter.WriteInt32(price, dest);
		// Id is always written, so an Id of 0 still goes out as tag 120 followed by a 0 byte.
		int id = value.Id;
		ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
		ProtoWriter.WriteInt32(id, dest);
		// Captured unknown fields close the message, after field 15.
		ProtoWriter.AppendExtensionData(value, dest);
	}
}
