/*
 * Defines two protobuf-net contracts: PBKeyStrongStruct pairs an lv with a coin value, and
 * PBKeyStrong carries a repeated list of those pairs under tag 1. Both keep unknown fields in an
 * extension object, and both omit int fields that equal zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace GameData
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBKeyStrongStruct")]
	public class PBKeyStrongStruct : global::ProtoBuf.IExtensible
	{
		private int _lv = default(int);
		/// <summary>
		/// Both ints use varint encoding, so a negative value costs ten bytes. A zero is omitted
		/// from the output and reads back as zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _coin = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int coin
		{
			get { return _coin; }
			set { _coin = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBKeyStrong")]
	public class PBKeyStrong : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each pair is written as its own length-delimited entry in list order. With a readonly,
		/// getter-only list, deserializing into an existing instance appends pairs rather than
		/// replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GameData.PBKeyStrongStruct> _keystrong = new global::System.Collections.Generic.List<GameData.PBKeyStrongStruct>();
		[global::ProtoBuf.ProtoMember(1, Name = @"keystrong", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GameData.PBKeyStrongStruct> keystrong
		{
			get { return _keystrong; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
