/*
 * Defines a three-level protobuf-net message. PBSignList holds PBSignStruct entries, and each
 * PBSignStruct holds a repeated list of PBSignStructID entries together with four int fields.
 * Reading a payload fills the nested lists from the outside in, with each level's repeated tag
 * decoded into the existing readonly list of its parent. Int fields equal to zero are omitted on
 * write and read back as zero. Each level keeps its own extension object for undeclared fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace GameData
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBSignStructID")]
	public class PBSignStructID : global::ProtoBuf.IExtensible
	{
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _isCloth = default(int);
		/// <summary>
		/// isCloth is an int rather than a bool, so any value round-trips. Only zero is left off
		/// the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isCloth", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isCloth
		{
			get { return _isCloth; }
			set { _isCloth = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBSignStruct")]
	public class PBSignStruct : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Repeated tag 1 of PBSignStructID sub-messages. The list is readonly and has no setter,
		/// so decoded entries are appended to it; an empty list writes nothing and reads back as
		/// empty, not null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GameData.PBSignStructID> _IDs = new global::System.Collections.Generic.List<GameData.PBSignStructID>();
		[global::ProtoBuf.ProtoMember(1, Name = @"IDs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GameData.PBSignStructID> IDs
		{
			get { return _IDs; }
		}
    
		private int _itemid = default(int);
		/// <summary>
		/// itemid, Num, lv and SelectedOneNum are plain scalars at tags 2 to 5. Nothing here ties
		/// Num or SelectedOneNum to the number of entries in IDs.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private int _Num = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Num
		{
			get { return _Num; }
			set { _Num = value; }
		}
		private int _lv = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _SelectedOneNum = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"SelectedOneNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int SelectedOneNum
		{
			get { return _SelectedOneNum; }
			set { _SelectedOneNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBSignList")]
	public class PBSignList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Repeated tag 1 at the top level, with entries kept in wire order. Merging a second
		/// payload into the same instance appends its entries after the existing ones.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GameData.PBSignStruct> _signStruct = new global::System.Collections.Generic.List<GameData.PBSignStruct>();
		[global::ProtoBuf.ProtoMember(1, Name = @"signStruct", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GameData.PBSignStruct> signStruct
		{
			get { return _signStruct; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
