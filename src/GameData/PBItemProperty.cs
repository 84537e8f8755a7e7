/*
 * Protobuf-net data contract for one item record with twelve fields tagged 1 to 12, of which only
 * ID is marked required. Each optional field carries a DefaultValue that matches its initial
 * value, so protobuf-net leaves a field out of the output while it still equals that default. The
 * explicit IExtensible implementation keeps fields that this class does not declare, so a
 * read-then-write round trip does not drop them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
   [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBItemProperty")]
	public partial class PBItemProperty : global::ProtoBuf.IExtensible
	{

		private int _ID;
		/// <summary>
		/// Tag 1 and the member names are the wire contract: renumbering or reusing a tag breaks
		/// data written earlier. TwosComplement is plain varint, so a negative ID takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return _ID; }
			set { _ID = value; }
		}


		/// <summary>
		/// Starts as the empty string, not null, so an item decoded without field 2 still has a
		/// usable Name, and the "" default keeps empty names off the wire.
		/// </summary>
		private string _Name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}


		private int _Icon;
		/// <summary>
		/// Fields 3 to 11 default to 0, so a stored 0 is not written and reads back as 0; a message
		/// cannot tell "absent" from "zero".
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}

		private int _Quality;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Quality
		{
			get { return _Quality; }
			set { _Quality = value; }
		}

		private int _Number;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Number
		{
			get { return _Number; }
			set { _Number = value; }
		}

		private int _Type;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		private int _Stacking;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Stacking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Stacking
		{
			get { return _Stacking; }
			set { _Stacking = value; }
		}

		/// <summary>
		/// Contain is free text and has no format rule in this class.
		/// </summary>
		private string _Contain = string.Empty;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Contain", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Contain
		{
			get { return _Contain; }
			set { _Contain = value; }
		}

		private int _OpnNeed;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"OpnNeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int OpnNeed
		{
			get { return _OpnNeed; }
			set { _OpnNeed = value; }
		}

		private int _Res;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Res", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Res
		{
			get { return _Res; }
			set { _Res = value; }
		}

		private int _Ensure;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Ensure", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Ensure
		{
			get { return _Ensure; }
			set { _Ensure = value; }
		}

		private string _Speak = string.Empty;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Speak", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Speak
		{
			get { return _Speak; }
			set { _Speak = value; }
		}
		/// <summary>
		/// Filled in lazily by Extensible.GetExtensionObject; with createIfMissing false it can
		/// stay null when no extra fields were read.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	
}
