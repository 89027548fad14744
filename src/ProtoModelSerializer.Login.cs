/*
 * Hand-written protobuf-net serialization for login, third-party login, contract and order
 * messages, split into static Write and Read overloads on the partial ProtoModelSerializer. Each
 * Write first rejects a runtime subclass, then emits fields in ascending number order. It skips
 * null strings and lists but always writes value-type members, and it appends any extension data
 * last. Each Read loops over field headers, creates its instance lazily and merges into an
 * instance the caller passes, and sends unknown field numbers to extension data. The LoginResult
 * methods call the ContractInfo and ThirdPartyLoginInfo overloads for nested fields, wrapping each
 * call in StartSubItem and EndSubItem so the nested message carries its own length.
 */
using System;
using System.Collections.Generic;


public sealed partial class ProtoModelSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes LoginResult fields 1 to 10, then 12 to 16. No field 11 is written here. Strings and
	/// lists are skipped when null, but isDevUser is a value type and is always written. Extension
	/// data goes last, so unknown fields that Read captured go back out after the known ones.
	/// </summary>
	private static void Write(Command.LoginResult obj, ProtoBuf.ProtoWriter dest)
	{
		// The check runs before any byte is written, so a derived instance fails without leaving a
		// partial message in the output.
		if (obj.GetType() != typeof(Command.LoginResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.LoginResult), obj.GetType());
		}
		// Only null is skipped. An empty PartnerId still goes out as tag byte 10, which is (1 <<
		// 3) | 2, followed by a zero length byte.
		if (obj.PartnerId != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.PartnerId, dest);
		}
		if (obj.Permission != null)
		{
			// Permission is written as a repeated, unpacked field, with a header for each element.
			// Three permissions give three entries, each starting with tag byte 18, which is (2 <<
			// 3) | 2. An empty list writes nothing, the same as a null one.
			foreach (string item in obj.Permission)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(item, dest);
			}
		}
		if (obj.PartnerName != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.PartnerName, dest);
		}
		if (obj.Address != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.Address, dest);
		}
		if (obj.Province != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.Province, dest);
		}
		if (obj.City != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.City, dest);
		}
		if (obj.County != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.County, dest);
		}
		if (obj.LoginId != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.LoginId, dest);
		}
		if (obj.RoleCodes != null)
		{
			foreach (string item in obj.RoleCodes)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(item, dest);
			}
		}
		if (obj.Contact != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.Contact, dest);
		}
		if (obj.ContractInfo != null)
		{
			// Field 12 is a nested message, sent as length-delimited with tag byte 98, which is
			// (12 << 3) | 2. StartSubItem and EndSubItem enclose the nested Write so the body gets
			// a length prefix. The call resolves to the ContractInfo overload through the member's
			// static type.
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.ContractInfo, dest);
			Write(obj.ContractInfo, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		// isDevUser is written even when false. A false value costs the two bytes 104, 0, since
		// (13 << 3) | 0 = 104, and a true value writes 104, 1.
		ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(obj.isDevUser, dest);
		if (obj.LoginAccount != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.LoginAccount, dest);
		}
		if (obj.ThirdPartyInfo != null)
		{
			// Each third-party entry gets its own field-15 header, tag byte 122, which is (15 <<
			// 3) | 2. It is followed by its own length-prefixed body, so a reader can split
			// consecutive entries.
			foreach (Command.ThirdPartyLoginInfo item in obj.ThirdPartyInfo)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
				Write(item, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		if (obj.Pass != null)
		{
			// Field 16 is the first field here whose header needs two bytes: (16 << 3) | 2 = 130
			// is over 127, so the tag is written as the varint bytes 130, 1.
			ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.Pass, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads fields until ReadFieldHeader returns 0, at the end of the stream or of the enclosing
	/// sub-item. A non-null obj is merged into, and a null one is replaced by a new instance when
	/// the first field arrives. Fields may come in any order. A scalar that appears twice keeps the
	/// later value, and numbers missing from the switch, such as 11, fall to the default case.
	/// </summary>
	private static Command.LoginResult Read(Command.LoginResult obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			#region Field 1
			case 1:
				{
					// Every case repeats this creation step so the instance exists and is
					// registered with NoteObject before any member is set, whichever field comes
					// first.
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					// The string is assigned only when ReadString returns non-null, so a present
					// field never clears a member of a merged instance.
					text = source.ReadString();
					if (text != null)
					{
						obj.PartnerId = text;
					}
					break;
				}
			#endregion
			#region Field 2
			case 2:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					List<string> permission = obj.Permission;
					if (permission == null)
					{
						permission = new List<string>();
					}
					// Reads a run of repeated entries. After the first string, TryReadFieldHeader
					// consumes the next header only if it carries the same number. For headers 2,
					// 2, 3, both field-2 strings are taken in one pass and header 3 is left for
					// the outer loop. Entries split up by other fields come back through this case
					// again.
					int fieldNumber = source.FieldNumber;
					do
					{
						permission.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber));
					break;
				}
			#endregion
			#region Field 3
			case 3:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.PartnerName = text;
					}
					break;
				}
			#endregion
			#region Field 4
			case 4:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.Address = text;
					}
					break;
				}
			#endregion
			#region Field 5
			case 5:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.Province = text;
					}
					break;
				}
			#endregion
			#region Field 6
			case 6:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.City = text;
					}
					break;
				}
			#endregion
			#region Field 7
			case 7:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.County = text;
					}
					break;
				}
			#endregion
			#region Field 8
			case 8:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.LoginId = text;
					}
					break;
				}
			#endregion
			#region Field 9
			case 9:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					List<string> roleCodes = obj.RoleCodes;
					if (roleCodes == null)
					{
						roleCodes = new List<string>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						roleCodes.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber));
					break;
				}
			#endregion
			#region Field 10
			case 10:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.Contact = text;
					}
					break;
				}
			#endregion
			#region Field 12
			case 12:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					// StartSubItem limits the reader to the nested length, so the ContractInfo
					// Read loop ends at its boundary. The existing obj.ContractInfo is passed in,
					// so a second field-12 entry merges into the first one rather than replacing
					// it.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					Command.ContractInfo contractInfo = Read(obj.ContractInfo, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (contractInfo != null)
					{
						obj.ContractInfo = contractInfo;
					}
					break;
				}
			#endregion
			#region Field 13
			case 13:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					// This is a value type, assigned without a null check, so a later field-13
					// entry of 0 overwrites an earlier true on a merged instance.
					obj.isDevUser = source.ReadBoolean();
					break;
				}
			#endregion
			#region Field 14
			case 14:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.LoginAccount = text;
					}
					break;
				}
			#endregion
			#region Field 15
			case 15:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					List<Command.ThirdPartyLoginInfo> thirdPartyInfo = obj.ThirdPartyInfo;
					if (thirdPartyInfo == null)
					{
						thirdPartyInfo = new List<Command.ThirdPartyLoginInfo>();
					}
					int fieldNumber = source.FieldNumber;
					do
					{
						// Casting null selects the ThirdPartyLoginInfo overload and makes it build
						// a fresh object for each element rather than merging. The run continues
						// while the next header is still field 15.
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						Command.ThirdPartyLoginInfo item = Read((Command.ThirdPartyLoginInfo)null, source);
						ProtoBuf.ProtoReader.EndSubItem(token, source);
						thirdPartyInfo.Add(item);
					}
					while (source.TryReadFieldHeader(fieldNumber));
					break;
				}
			#endregion
			#region Field 16
			case 16:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.Pass = text;
					}
					break;
				}
			#endregion
			#region Extensible
			// Any field number not handled above is copied into the object's extension data
			// instead of being dropped. The matching Write later appends that data after the known
			// fields.
			default:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
					break;
				}
				#endregion
			}
		}
		// A zero-length message never enters the loop, so this check still returns a new empty
		// LoginResult rather than null.
		if (obj == null)
		{
			obj = new Command.LoginResult();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// Writes up to four optional strings as fields 1 to 4. There are no value-type members, so an
	/// instance whose strings are all null writes only its extension data, possibly zero bytes.
	/// </summary>
	private static void Write(Command.ThirdPartyLoginInfo obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Command.ThirdPartyLoginInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.ThirdPartyLoginInfo), obj.GetType());
		}
		if (obj.LoginType != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.LoginType, dest);
		}
		if (obj.OpenId != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.OpenId, dest);
		}
		if (obj.OpenParams != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.OpenParams, dest);
		}
		if (obj.OpenUserInfo != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.OpenUserInfo, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Uses the same lazy-creation loop as the LoginResult Read. Every known field is a string kept
	/// only when non-null, and any other field number goes to extension data.
	/// </summary>
	private static Command.ThirdPartyLoginInfo Read(Command.ThirdPartyLoginInfo obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			#region Field 1
			case 1:
				{
					if (obj == null)
					{
						obj = new Command.ThirdPartyLoginInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.LoginType = text;
					}
					break;
				}
			#endregion
			#region Field 2
			case 2:
				{
					if (obj == null)
					{
						obj = new Command.ThirdPartyLoginInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.OpenId = text;
					}
					break;
				}
			#endregion
			#region Field 3
			case 3:
				{
					if (obj == null)
					{
						obj = new Command.ThirdPartyLoginInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.OpenParams = text;
					}
					break;
				}
			#endregion
			#region Field 4
			case 4:
				{
					if (obj == null)
					{
						obj = new Command.ThirdPartyLoginInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.OpenUserInfo = text;
					}
					break;
				}
			#endregion
			#region Extensible
			default:
				{
					if (obj == null)
					{
						obj = new Command.ThirdPartyLoginInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
					break;
				}
				#endregion
			}
		}
		if (obj == null)
		{
			obj = new Command.ThirdPartyLoginInfo();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// Writes fields 1 to 6 and then jumps to 11. ContractStatus uses tag byte 90, which is (11
	/// &lt;&lt; 3) | 2. Every member is a reference type, so a null member leaves no trace on the
	/// wire.
	/// </summary>
	private static void Write(Command.ContractInfo obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Command.ContractInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.ContractInfo), obj.GetType());
		}
		if (obj.PartnerName != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.PartnerName, dest);
		}
		if (obj.Address != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.Address, dest);
		}
		if (obj.ContactName != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.ContactName, dest);
		}
		if (obj.ContactNumber != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.ContactNumber, dest);
		}
		if (obj.StoreImgJson != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.StoreImgJson, dest);
		}
		if (obj.CredImgJson != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.CredImgJson, dest);
		}
		if (obj.ContractStatus != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.ContractStatus, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads numbers 1 to 6 and 11 into members. Numbers 7 to 10 and anything above 11 are stored
	/// as extension data.
	/// </summary>
	private static Command.ContractInfo Read(Command.ContractInfo obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			#region Field 1
			case 1:
				{
					if (obj == null)
					{
						obj = new Command.ContractInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.PartnerName = text;
					}
					break;
				}
			#endregion
			#region Field 2
			case 2:
				{
					if (obj == null)
					{
						obj = new Command.ContractInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.Address = text;
					}
					break;
				}
			#endregion
			#region Field 3
			case 3:
				{
					if (obj == null)
					{
						obj = new Command.ContractInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.ContactName = text;
					}
					break;
				}
			#endregion
			#region Field 4
			case 4:
				{
					if (obj == null)
					{
						obj = new Command.ContractInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.ContactNumber = text;
					}
					break;
				}
			#endregion
			#region Field 5
			case 5:
				{
					if (obj == null)
					{
						obj = new Command.ContractInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.StoreImgJson = text;
					}
					break;
				}
			#endregion
			#region Field 6
			case 6:
				{
					if (obj == null)
					{
						obj = new Command.ContractInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.CredImgJson = text;
					}
					break;
				}
			#endregion
			#region Field 11
			case 11:
				{
					if (obj == null)
					{
						obj = new Command.ContractInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.ContractStatus = text;
					}
					break;
				}
			#endregion
			#region Extensible
			default:
				{
					if (obj == null)
					{
						obj = new Command.ContractInfo();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
					break;
				}
				#endregion
			}
		}
		if (obj == null)
		{
			obj = new Command.ContractInfo();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// Writes OrderReq. ServiceId at field 3 and OrderType at field 20 are always written as int32
	/// varints, while strings and lists are skipped when null. Field 20 needs a two-byte header,
	/// because (20 &lt;&lt; 3) | 0 = 160, so an OrderType of 0 costs the three bytes 160, 1, 0.
	/// </summary>
	private static void Write(Command.OrderReq obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Command.OrderReq))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.OrderReq), obj.GetType());
		}
		if (obj.CarId != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.CarId, dest);
		}
		if (obj.ProductId != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.ProductId, dest);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		// WriteInt32 writes negative values sign-extended, so a ServiceId of 3 takes the two bytes
		// 24, 3 while -1 takes one tag byte plus ten value bytes.
		ProtoBuf.ProtoWriter.WriteInt32(obj.ServiceId, dest);
		if (obj.PackageIds != null)
		{
			foreach (string item in obj.PackageIds)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(item, dest);
			}
		}
		if (obj.CustomerName != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.CustomerName, dest);
		}
		if (obj.CustomerCarNumber != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.CustomerCarNumber, dest);
		}
		if (obj.CustomerPhone != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.CustomerPhone, dest);
		}
		if (obj.CustomerCarId != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.CustomerCarId, dest);
		}
		if (obj.Note != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.Note, dest);
		}
		if (obj.Photos != null)
		{
			foreach (string item in obj.Photos)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(item, dest);
			}
		}
		if (obj.ClientOrderTime != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.ClientOrderTime, dest);
		}
		// Field 18 has a two-byte header: (18 << 3) | 2 = 146, so the tag is written as 146, 1
		// before the length and text.
		if (obj.OrderDetailInfo != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.OrderDetailInfo, dest);
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(obj.OrderType, dest);
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads OrderReq with the same merge and lazy-creation loop. Numbers 12 to 17, 19 and anything
	/// above 20 fall to the default case and are kept as extension data.
	/// </summary>
	private static Command.OrderReq Read(Command.OrderReq obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			string text;
			switch (num)
			{
			#region Field 1
			case 1:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.CarId = text;
					}
					break;
				}
			#endregion
			#region Field 2
			case 2:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.ProductId = text;
					}
					break;
				}
			#endregion
			#region Field 3
			case 3:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					// Assigned unconditionally, since an int has no null case. A later field-3
					// entry replaces an earlier one, and a 0 on the wire overwrites a merged
					// value.
					obj.ServiceId = source.ReadInt32();
					break;
				}
			#endregion
			#region Field 4
			case 4:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					List<string> packageIds = obj.PackageIds;
					if (packageIds == null)
					{
						packageIds = new List<string>();
					}
					// Strings cannot be packed, so only the per-entry form is read here. This uses
					// the same run pattern as Permission, consuming consecutive field-4 headers in
					// one pass.
					int fieldNumber = source.FieldNumber;
					do
					{
						packageIds.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber));
					break;
				}
			#endregion
			#region Field 5
			case 5:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.CustomerName = text;
					}
					break;
				}
			#endregion
			#region Field 6
			case 6:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.CustomerCarNumber = text;
					}
					break;
				}
			#endregion
			#region Field 7
			case 7:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.CustomerPhone = text;
					}
					break;
				}
			#endregion
			#region Field 8
			case 8:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.CustomerCarId = text;
					}
					break;
				}
			#endregion
			#region Field 9
			case 9:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.Note = text;
					}
					break;
				}
			#endregion
			#region Field 10
			case 10:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					List<string> photos = obj.Photos;
					if (photos == null)
					{
						photos = new List<string>();
					}
					// Photos are read as a run of consecutive field-10 string entries. A field-10
					// entry that comes after other fields re-enters this case.
					int fieldNumber = source.FieldNumber;
					do
					{
						photos.Add(source.ReadString());
					}
					while (source.TryReadFieldHeader(fieldNumber));
					break;
				}
			#endregion
			#region Field 11
			case 11:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.ClientOrderTime = text;
					}
					break;
				}
			#endregion
			#region Field 18
			case 18:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					text = source.ReadString();
					if (text != null)
					{
						obj.OrderDetailInfo = text;
					}
					break;
				}
			#endregion
			#region Field 20
			case 20:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					// OrderType is read as a plain int32 varint, matching the WriteInt32 in Write,
					// and it replaces any earlier value.
					obj.OrderType = source.ReadInt32();
					break;
				}
			#endregion
			#region Extensible
			default:
				{
					if (obj == null)
					{
						obj = new Command.OrderReq();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					source.AppendExtensionData(obj);
					break;
				}
				#endregion
			}
		}
		if (obj == null)
		{
			obj = new Command.OrderReq();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	/// <summary>
	/// Result is always written as field 1 with tag byte 8, so a false result still costs the bytes
	/// 8, 0. Err is skipped when null. OrderInfo is nested as a length-prefixed field 3 with tag
	/// byte 26, through the Write overload matching its declared type.
	/// </summary>
	private static void Write(Command.OrderResult obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Command.OrderResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.OrderResult), obj.GetType());
		}
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(obj.Result, dest);
		if (obj.Err != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(obj.Err, dest);
		}
		if (obj.OrderInfo != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj.OrderInfo, dest);
			Write(obj.OrderInfo, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
}
