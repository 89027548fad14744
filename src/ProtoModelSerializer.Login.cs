using System;
using System.Collections.Generic;


public sealed partial class ProtoModelSerializer : ProtoBuf.Meta.TypeModel
{
	private static void Write(Command.LoginResult obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Command.LoginResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.LoginResult), obj.GetType());
		}
		string tmp14 = obj.PartnerId;
		if (tmp14 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp14, dest);
		}
		if (obj.Permission != null)
		{
			foreach (string tmp27 in obj.Permission)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(tmp27, dest);
			}
		}
		string tmp37 = obj.PartnerName;
		if (tmp37 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp37, dest);
		}
		string tmp47 = obj.Address;
		if (tmp47 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp47, dest);
		}
		string tmp57 = obj.Province;
		if (tmp57 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp57, dest);
		}
		string tmp67 = obj.City;
		if (tmp67 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp67, dest);
		}
		string tmp77 = obj.County;
		if (tmp77 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp77, dest);
		}
		string tmp87 = obj.LoginId;
		if (tmp87 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp87, dest);
		}
		if (obj.RoleCodes != null)
		{
			foreach (string tmp96 in obj.RoleCodes)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(tmp96, dest);
			}
		}
		string tmp106 = obj.Contact;
		if (tmp106 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp106, dest);
		}
		Command.ContractInfo tmp117 = obj.ContractInfo;
		if (tmp117 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token130 = ProtoBuf.ProtoWriter.StartSubItem(tmp117, dest);
			Write(tmp117, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token130, dest);
		}
		bool tmp131 = obj.isDevUser;
		ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(tmp131, dest);
		string tmp133 = obj.LoginAccount;
		if (tmp133 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp133, dest);
		}
		if (obj.ThirdPartyInfo != null)
		{
			List<Command.ThirdPartyLoginInfo> list146 = obj.ThirdPartyInfo;
			foreach (Command.ThirdPartyLoginInfo tmp145 in list146)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token157 = ProtoBuf.ProtoWriter.StartSubItem(tmp145, dest);
				Write(tmp145, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token157, dest);
			}
		}
		string tmp159 = obj.Pass;
		if (tmp159 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp159, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	private static Command.LoginResult Read(Command.LoginResult obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			string tmp10;
			switch (num)
			{
			#region Field 1
			case 1:
				{
					if (obj == null)
					{
						obj = new Command.LoginResult();
						ProtoBuf.ProtoReader.NoteObject(obj, source);
					}
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.PartnerId = tmp10;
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
					List<string> tmp19 = obj.Permission;
					if (tmp19 == null)
					{
						tmp19 = new List<string>();
					}
					int fieldNumber22 = source.FieldNumber;
					do
					{
						tmp19.Add(source.ReadString());
																	}
					while (source.TryReadFieldHeader(fieldNumber22));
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.PartnerName = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.Address = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.Province = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.City = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.County = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.LoginId = tmp10;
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
					List<string> tmp59 = obj.RoleCodes;
					if (tmp59 == null)
					{
						tmp59 = new List<string>();
					}
					int fieldNumber62 = source.FieldNumber;
					do
					{
						tmp59.Add(source.ReadString());
																	}
					while (source.TryReadFieldHeader(fieldNumber62));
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.Contact = tmp10;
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
					Command.ContractInfo tmp67 = obj.ContractInfo;
					ProtoBuf.SubItemToken token70 = ProtoBuf.ProtoReader.StartSubItem(source);
					Command.ContractInfo tmp71 = Read(tmp67, source);
					ProtoBuf.ProtoReader.EndSubItem(token70, source);
					Command.ContractInfo tmpn72 = tmp71;
					if (tmpn72 != null)
					{
						obj.ContractInfo = tmpn72;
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
					bool tmpv80 = source.ReadBoolean();
					obj.isDevUser = tmpv80;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.LoginAccount = tmp10;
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
					List<Command.ThirdPartyLoginInfo> tmp87 = obj.ThirdPartyInfo;
					if (tmp87 == null)
					{
						tmp87 = new List<Command.ThirdPartyLoginInfo>();
					}
					int fieldNumber90 = source.FieldNumber;
					do
					{
						List<Command.ThirdPartyLoginInfo> list93 = tmp87;
						ProtoBuf.SubItemToken token95 = ProtoBuf.ProtoReader.StartSubItem(source);
						Command.ThirdPartyLoginInfo tmp96 = Read((Command.ThirdPartyLoginInfo)null, source);
						ProtoBuf.ProtoReader.EndSubItem(token95, source);
						list93.Add(tmp96);
																	}
					while (source.TryReadFieldHeader(fieldNumber90));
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.Pass = tmp10;
					}
					break;
				}
			#endregion
			#region Extensible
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
		if (obj == null)
		{
			obj = new Command.LoginResult();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
	private static void Write(Command.ThirdPartyLoginInfo obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Command.ThirdPartyLoginInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.ThirdPartyLoginInfo), obj.GetType());
		}
		string tmp12 = obj.LoginType;
		if (tmp12 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp12, dest);
		}
		string tmp22 = obj.OpenId;
		if (tmp22 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp22, dest);
		}
		string tmp32 = obj.OpenParams;
		if (tmp32 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp32, dest);
		}
		string tmp42 = obj.OpenUserInfo;
		if (tmp42 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp42, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	private static Command.ThirdPartyLoginInfo Read(Command.ThirdPartyLoginInfo obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			string tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.LoginType = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.OpenId = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.OpenParams = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.OpenUserInfo = tmp10;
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
	private static void Write(Command.ContractInfo obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Command.ContractInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.ContractInfo), obj.GetType());
		}
		string tmp12 = obj.PartnerName;
		if (tmp12 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp12, dest);
		}
		string tmp22 = obj.Address;
		if (tmp22 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp22, dest);
		}
		string tmp32 = obj.ContactName;
		if (tmp32 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp32, dest);
		}
		string tmp42 = obj.ContactNumber;
		if (tmp42 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp42, dest);
		}
		string tmp52 = obj.StoreImgJson;
		if (tmp52 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp52, dest);
		}
		string tmp62 = obj.CredImgJson;
		if (tmp62 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp62, dest);
		}
		string tmp72 = obj.ContractStatus;
		if (tmp72 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp72, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	private static Command.ContractInfo Read(Command.ContractInfo obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			string tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.PartnerName = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.Address = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.ContactName = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.ContactNumber = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.StoreImgJson = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.CredImgJson = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.ContractStatus = tmp10;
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
	private static void Write(Command.OrderReq obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Command.OrderReq))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.OrderReq), obj.GetType());
		}
		string tmp21 = obj.CarId;
		if (tmp21 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp21, dest);
		}
		string tmp31 = obj.ProductId;
		if (tmp31 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp31, dest);
		}
		int tmp41 = obj.ServiceId;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(tmp41, dest);
		if (obj.PackageIds != null)
		{
			foreach (string tmp54 in obj.PackageIds)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(tmp54, dest);
			}
		}
		string tmp64 = obj.CustomerName;
		if (tmp64 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp64, dest);
		}
		string tmp74 = obj.CustomerCarNumber;
		if (tmp74 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp74, dest);
		}
		string tmp84 = obj.CustomerPhone;
		if (tmp84 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp84, dest);
		}
		string tmp94 = obj.CustomerCarId;
		if (tmp94 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp94, dest);
		}
		string tmp104 = obj.Note;
		if (tmp104 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp104, dest);
		}
		if (obj.Photos != null)
		{
			foreach (string tmp116 in obj.Photos)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(tmp116, dest);
			}
		}
		string tmp126 = obj.ClientOrderTime;
		if (tmp126 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp126, dest);
		}
		string tmp136 = obj.OrderDetailInfo;
		if (tmp136 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp136, dest);
		}
		int tmp146 = obj.OrderType;
		ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(tmp146, dest);
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	private static Command.OrderReq Read(Command.OrderReq obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			string tmp10;
			int tmpi18;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.CarId = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.ProductId = tmp10;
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
					tmpi18 = source.ReadInt32();
					obj.ServiceId = tmpi18;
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
					List<string> tmp27 = obj.PackageIds;
					if (tmp27 == null)
					{
						tmp27 = new List<string>();
					}
					int fieldNumber30 = source.FieldNumber;
					do
					{
						tmp27.Add(source.ReadString());
																	}
					while (source.TryReadFieldHeader(fieldNumber30));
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.CustomerName = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.CustomerCarNumber = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.CustomerPhone = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.CustomerCarId = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.Note = tmp10;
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
					List<string> tmp74 = obj.Photos;
					if (tmp74 == null)
					{
						tmp74 = new List<string>();
					}
					int fieldNumber77 = source.FieldNumber;
					do
					{
						tmp74.Add(source.ReadString());
																	}
					while (source.TryReadFieldHeader(fieldNumber77));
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.ClientOrderTime = tmp10;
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
					tmp10 = source.ReadString();
					if (tmp10 != null)
					{
						obj.OrderDetailInfo = tmp10;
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
					tmpi18 = source.ReadInt32();
					obj.OrderType = tmpi18;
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
	private static void Write(Command.OrderResult obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Command.OrderResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Command.OrderResult), obj.GetType());
		}
		bool tmp11 = obj.Result;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(tmp11, dest);
		string tmp13 = obj.Err;
		if (tmp13 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp13, dest);
		}
		Command.ClientOrderInfo tmp23 = obj.OrderInfo;
		if (tmp23 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token26 = ProtoBuf.ProtoWriter.StartSubItem(tmp23, dest);
			Write(tmp23, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token26, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
}
