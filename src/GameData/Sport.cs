/*
 * Protocol-buffer contracts for protobuf-net that describe rows of configuration data: each
 * *Property class is one row, and each plural class (PBSport, PBNovice, PBAchievement, PBIssue,
 * PBPayReward, PBPay) is a message whose only field is a repeated list of those rows. Loading a
 * table means deserializing the container and iterating its list; writing one means filling the
 * list and serializing the container. Identity on the wire comes from the ProtoMember numbers, not
 * from property names, so renumbering or reusing a number breaks compatibility with data that is
 * already encoded. PBVipProperty has no list container among these types and is read or written as
 * a message by itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

#region Global
#pragma warning disable 1591, 0612
#endregion

namespace GameData
{
	#region 体育馆

	/// <summary>
	/// One row of the first table. The ID field is required and every other field is optional. Each
	/// optional member pairs a field initializer with a matching DefaultValue, so a value equal to
	/// the default is omitted on write and comes back as that same default on read.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBSportProperty")]
	public class PBSportProperty : IExtensible
	{
		/// <summary>
		/// protobuf-net creates the object through this parameterless constructor and then applies
		/// the decoded fields, so the field initializers below supply the values for any field
		/// absent from the input.
		/// </summary>
		public PBSportProperty() {}
		
		/// <summary>
		/// There is no initializer, so ID starts at 0 until the decoded field 1 or a caller sets
		/// it.
		/// </summary>
		private int _ID;
		/// <summary>
		/// IsRequired = true makes protobuf-net write field 1 even when ID is 0, unlike the
		/// optional members, which are skipped when they equal their default.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// With the default of 0, a DayNum of 0 produces no bytes on the wire. A reader then cannot
		/// tell an explicit 0 from an absent field.
		/// </summary>
		private int _DayNum = default(int);
		/// <summary>
		/// TwosComplement is the plain varint encoding. Small non-negative values take one or two
		/// bytes, but any negative value takes ten, because it is sign-extended to 64 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"DayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int DayNum
		{
			get { return _DayNum; }
			set { _DayNum = value; }
		}
		private int _CD = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"CD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int CD
		{
			get { return _CD; }
			set { _CD = value; }
		}
		private int _CDPrice = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"CDPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int CDPrice
		{
			get { return _CDPrice; }
			set { _CDPrice = value; }
		}
		private int _AddNum = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"AddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int AddNum
		{
			get { return _AddNum; }
			set { _AddNum = value; }
		}
		private int _WinExp = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"WinExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int WinExp
		{
			get { return _WinExp; }
			set { _WinExp = value; }
		}
		private int _LostExp = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"LostExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int LostExp
		{
			get { return _LostExp; }
			set { _LostExp = value; }
		}
		/// <summary>
		/// Strings default to string.Empty rather than null, so a row whose Txt field was never
		/// written reads back as an empty string.
		/// </summary>
		private string _Txt = string.Empty;
		[DefaultValue("")]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Txt", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Txt
		{
			get { return _Txt; }
			set { _Txt = value; }
		}
		private string _Drop = string.Empty;
		/// <summary>
		/// Drop is carried as one opaque string; nothing in this type splits or checks its
		/// contents.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Drop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string Drop
		{
			get { return _Drop; }
			set { _Drop = value; }
		}
		/// <summary>
		/// protobuf-net stores field numbers that this contract does not declare here, so
		/// re-serializing a decoded row keeps them instead of dropping them.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Creates the extension store on first use only when createIfMissing is true. Otherwise it
		/// returns the current one, which may still be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Container message for PBSportProperty rows; field 1 is its only member.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBSport")]
	public class PBSport : IExtensible
	{
		public PBSport() {}
		
		/// <summary>
		/// The list is created once per instance and is readonly, so deserialization adds decoded
		/// rows to this instance. Merging into an existing PBSport appends to the rows already
		/// present rather than replacing them.
		/// </summary>
		private readonly List<global::GameData.PBSportProperty> _SportList = new List<global::GameData.PBSportProperty>();
		/// <summary>
		/// Repeated field 1: each element is written as its own length-delimited PBSportProperty
		/// sub-message, in list order. An empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"SportList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::GameData.PBSportProperty> SportList
		{
			// The getter has no setter, so callers change the rows through the list itself (Add,
			// Clear and so on) and cannot swap in a different list.
			get { return _SportList; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
	}
		
	#endregion

	#region Vip

	/// <summary>
	/// A single message with required ID (field 1) and sixteen optional fields, numbered 2 to 17:
	/// fifteen ints and the Speak string. It follows the same default-omission rule as the other
	/// row types.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBVipProperty")]
	public class PBVipProperty : IExtensible
	{
		public PBVipProperty() {}
		
		private int _ID;
		/// <summary>
		/// Required field 1, written even when ID is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private int _Limit = default(int);
		/// <summary>
		/// Limit, like each int below it, is omitted on write when it is 0.
		/// </summary>
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Limit
		{
			get { return _Limit; }
			set { _Limit = value; }
		}
		private int _Money = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int Money
		{
			get { return _Money; }
			set { _Money = value; }
		}
		private int _Physical = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Physical", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int Physical
		{
			get { return _Physical; }
			set { _Physical = value; }
		}
		private int _Map = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Map", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Map
		{
			get { return _Map; }
			set { _Map = value; }
		}
		private int _Sweep = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Sweep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Sweep
		{
			get { return _Sweep; }
			set { _Sweep = value; }
		}
		private int _Strengthen = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Strengthen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Strengthen
		{
			get { return _Strengthen; }
			set { _Strengthen = value; }
		}
		/// <summary>
		/// Sweep1 is field 8 and is fully independent of Sweep (field 6). Each is encoded and
		/// defaulted separately.
		/// </summary>
		private int _Sweep1 = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Sweep1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int Sweep1
		{
			get { return _Sweep1; }
			set { _Sweep1 = value; }
		}
		private int _MineNum = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"MineNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int MineNum
		{
			get { return _MineNum; }
			set { _MineNum = value; }
		}
		private int _MineCes = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"MineCes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int MineCes
		{
			get { return _MineCes; }
			set { _MineCes = value; }
		}
		private int _Rob = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Rob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Rob
		{
			get { return _Rob; }
			set { _Rob = value; }
		}
		private int _ChipRob = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"ChipRob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int ChipRob
		{
			get { return _ChipRob; }
			set { _ChipRob = value; }
		}
		private int _Diamond = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"Diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Diamond
		{
			get { return _Diamond; }
			set { _Diamond = value; }
		}
		/// <summary>
		/// Price (field 14) and Price1 (field 15) are separate optional ints. A reader gets 0 for
		/// whichever one was not written.
		/// </summary>
		private int _Price = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int Price
		{
			get { return _Price; }
			set { _Price = value; }
		}
		private int _Price1 = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Price1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Price1
		{
			get { return _Price1; }
			set { _Price1 = value; }
		}
		/// <summary>
		/// This Reward is an int. PBAchievementProperty.Reward is a string under a different field
		/// number, and the two contracts do not share member types.
		/// </summary>
		private int _Reward = default(int);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"Reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int Reward
		{
			get { return _Reward; }
			set { _Reward = value; }
		}
		/// <summary>
		/// Speak is field 17, the only string member of this message. It defaults to string.Empty
		/// when absent.
		/// </summary>
		private string _Speak = string.Empty;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string Speak
		{
			get { return _Speak; }
			set { _Speak = value; }
		}
		/// <summary>
		/// Keeps undeclared fields from the input so that a decode followed by an encode
		/// round-trips them.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	#endregion
	

	
	#region 新手奖励

	/// <summary>
	/// One row of the PBNovice table: a required ID plus three ints and three strings-or-ints as
	/// optional fields, numbered 2 to 7.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBNoviceProperty")]
	public class PBNoviceProperty : IExtensible
	{
		/// <summary>
		/// The parameterless constructor is used by protobuf-net, so the field initializers set the
		/// values seen for absent fields.
		/// </summary>
		public PBNoviceProperty() {}
		
		private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// TXT (field 2) and Speak (field 4) both default to string.Empty, so an absent value reads
		/// as empty, not null.
		/// </summary>
		private string _TXT = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"TXT", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string TXT
		{
			get { return _TXT; }
			set { _TXT = value; }
		}
		private int _Restart = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Restart", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int Restart
		{
			get { return _Restart; }
			set { _Restart = value; }
		}
		private string _Speak = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string Speak
		{
			get { return _Speak; }
			set { _Speak = value; }
		}
		/// <summary>
		/// The member name keeps its lowercase form both in C# and in the Name used for schema
		/// output. The Name setting does not change the binary encoding, which uses only the number
		/// 5.
		/// </summary>
		private int _txt_x = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"txt_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int txt_x
		{
			get { return _txt_x; }
			set { _txt_x = value; }
		}
		private int _txt_y = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"txt_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int txt_y
		{
			get { return _txt_y; }
			set { _txt_y = value; }
		}
		/// <summary>
		/// Field 7. Like the other optional ints, a 0 is never written, so readers fall back to the
		/// initializer's 0.
		/// </summary>
		private int _turn = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"turn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int turn
		{
			get { return _turn; }
			set { _turn = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Container message for PBNoviceProperty rows. Its repeated field 1 is the whole payload.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBNovice")]
	public class PBNovice : IExtensible
	{
		public PBNovice() {}
		
		/// <summary>
		/// This list is readonly and created once, so decoding fills it in place. Merging a second
		/// payload into the same instance appends rows, which can duplicate IDs, because nothing
		/// here checks uniqueness.
		/// </summary>
		private readonly List<global::GameData.PBNoviceProperty> _NoviceList = new List<global::GameData.PBNoviceProperty>();
		[global::ProtoBuf.ProtoMember(1, Name=@"NoviceList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::GameData.PBNoviceProperty> NoviceList
		{
			get { return _NoviceList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
	}
	
	#endregion
	
	#region 成就

	/// <summary>
	/// One row of the achievement table. Need, Reward and Txt are strings, and Type, Icon, Catch
	/// and Sort are ints, each under its own field number.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBAchievementProperty")]
	public class PBAchievementProperty : IExtensible
	{
		public PBAchievementProperty() {}
		
		private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private int _Type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
		private string _Name = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private int _Icon = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		/// <summary>
		/// Need and Reward are kept as raw strings; no parsing or validation happens in this type.
		/// </summary>
		private string _Need = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Need", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string Need
		{
			get { return _Need; }
			set { _Need = value; }
		}
		private string _Reward = string.Empty;
		[DefaultValue("")]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Reward
		{
			get { return _Reward; }
			set { _Reward = value; }
		}
		private string _Txt = string.Empty;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Txt", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string Txt
		{
			get { return _Txt; }
			set { _Txt = value; }
		}
		private int _Catch = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Catch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Catch
		{
			get { return _Catch; }
			set { _Catch = value; }
		}
		/// <summary>
		/// Sort is only stored and serialized here; the list in PBAchievement keeps the order in
		/// which rows were decoded, not the order of Sort.
		/// </summary>
		private int _Sort = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Sort
		{
			get { return _Sort; }
			set { _Sort = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Container message whose repeated field 1 holds PBAchievementProperty rows.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBAchievement")]
	public class PBAchievement : IExtensible
	{
		public PBAchievement() {}
		
		/// <summary>
		/// Readonly list, created once and filled in place by deserialization, so re-merging into
		/// the same object appends rows.
		/// </summary>
		private readonly List<global::GameData.PBAchievementProperty> _AchievementList = new List<global::GameData.PBAchievementProperty>();
		[global::ProtoBuf.ProtoMember(1, Name=@"AchievementList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::GameData.PBAchievementProperty> AchievementList
		{
			get { return _AchievementList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
	}
	
	#endregion
	
	#region 公告

	/// <summary>
	/// One announcement row: required ID, the strings Name and Txt, and the ints Sort and New.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBIssueProperty")]
	public class PBIssueProperty : IExtensible
	{
		public PBIssueProperty() {}
		
		private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _Name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private int _Sort = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Sort", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Sort
		{
			get { return _Sort; }
			set { _Sort = value; }
		}
		/// <summary>
		/// New is a plain int field 4; any value, including negatives, is stored as it is and costs
		/// ten bytes on the wire when negative.
		/// </summary>
		private int _New = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"New", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int New
		{
			get { return _New; }
			set { _New = value; }
		}
		private string _Txt = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Txt", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string Txt
		{
			get { return _Txt; }
			set { _Txt = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Container message for PBIssueProperty rows.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBIssue")]
	public class PBIssue : IExtensible
	{
		public PBIssue() {}
		
		/// <summary>
		/// Rows decode into this list in wire order. Sorting by Sort, if wanted, has to be done by
		/// the caller after loading.
		/// </summary>
		private readonly List<global::GameData.PBIssueProperty> _IssueList = new List<global::GameData.PBIssueProperty>();
		[global::ProtoBuf.ProtoMember(1, Name=@"IssueList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::GameData.PBIssueProperty> IssueList
		{
			get { return _IssueList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
 
	}
	
	#endregion
	
	#region 内购奖励

	/// <summary>
	/// The smallest row type here: the required ID plus a single optional string.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBPayRewardProperty")]
	public class PBPayRewardProperty : IExtensible
	{
		public PBPayRewardProperty() {}
		
		private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		/// <summary>
		/// ItemArr is one string (field 2), not a repeated field, so any list it represents has to
		/// be encoded inside the string itself.
		/// </summary>
		private string _ItemArr = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ItemArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string ItemArr
		{
			get { return _ItemArr; }
			set { _ItemArr = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Container message for PBPayRewardProperty rows.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBPayReward")]
	public class PBPayReward : IExtensible
	{
		public PBPayReward() {}
		
		/// <summary>
		/// Readonly list, appended to by deserialization. Use Clear before reusing an instance for
		/// a fresh load.
		/// </summary>
		private readonly List<global::GameData.PBPayRewardProperty> _PayRewardList = new List<global::GameData.PBPayRewardProperty>();
		[global::ProtoBuf.ProtoMember(1, Name=@"PayRewardList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::GameData.PBPayRewardProperty> PayRewardList
		{
			get { return _PayRewardList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
   
	}
	
	#endregion

	#region 充值

	/// <summary>
	/// One top-up row: required ID, the string Name, and the ints DiamondNum, Icon, Price and
	/// FirstPay.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBPayProperty")]
	public class PBPayProperty : IExtensible
	{
		public PBPayProperty() {}
		
		private int _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}
		private string _Name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private int _DiamondNum = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"DiamondNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int DiamondNum
		{
			get { return _DiamondNum; }
			set { _DiamondNum = value; }
		}
		private int _Icon = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		/// <summary>
		/// Price is an int under field 5. No currency unit or scale is applied in this type.
		/// </summary>
		private int _Price = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int Price
		{
			get { return _Price; }
			set { _Price = value; }
		}
		/// <summary>
		/// FirstPay is an ordinary optional int. A value of 0 is not written and reads back as 0.
		/// </summary>
		private int _FirstPay = default(int);
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"FirstPay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int FirstPay
		{
			get { return _FirstPay; }
			set { _FirstPay = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Container message for PBPayProperty rows; the repeated field 1 is its only member.
	/// </summary>
	[Serializable, ProtoContract(Name=@"PBPay")]
	public class PBPay : IExtensible
	{
		public PBPay() {}
		
		/// <summary>
		/// Created once and readonly, so the reference stays fixed for the life of the object, and
		/// decoding adds to its current contents.
		/// </summary>
		private readonly List<global::GameData.PBPayProperty> _PayList = new List<global::GameData.PBPayProperty>();
		[global::ProtoBuf.ProtoMember(1, Name=@"PayList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::GameData.PBPayProperty> PayList
		{
			get { return _PayList; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Creates the store of unknown fields lazily when createIfMissing is true, and otherwise
		/// returns the existing store or null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
	}
	
	#endregion
}

#pragma warning restore 1591, 0612
