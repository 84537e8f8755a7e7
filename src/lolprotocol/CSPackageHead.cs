/*
 * Header of a client-to-server message: cmd, msgid and seq are required and always written, while
 * uid is optional and left out when it is 0.
 */
namespace lolprotocol
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CSPackageHead")]
	public class CSPackageHead : global::ProtoBuf.IExtensible
	{
		private lolprotocol.CS_CMD _cmd;
		private lolprotocol.CS_MSGID _msgid;
		private int _seq;
		private int _uid;
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		
		/// <summary>
		/// TwosComplement writes a plain varint, so small non-negative values take one byte but any
		/// negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public lolprotocol.CS_CMD cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="msgid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public lolprotocol.CS_MSGID msgid
		{
			get { return _msgid; }
			set { _msgid = value; }
		}
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int seq
		{
			get { return _seq; }
			set { _seq = value; }
		}

		/// <summary>
		/// Because uid is omitted when 0 and reads as 0 when absent, a missing uid cannot be told
		/// apart from uid 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
	}
	
}
