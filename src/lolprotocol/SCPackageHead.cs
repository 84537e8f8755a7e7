/*
 * Header of a server-to-client message: cmd and errno are required, while seq and uid are
 * optional, default to 0 and are omitted when 0.
 */
namespace lolprotocol
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="SCPackageHead")]
	public class SCPackageHead : global::ProtoBuf.IExtensible
	{
		private lolprotocol.CS_CMD _cmd;
		private int _errno;
		private int _seq;
		private int _uid;
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public lolprotocol.CS_CMD cmd
		{
			get { return _cmd; }
			set { _cmd = value; }
		}
		
		/// <summary>
		/// Tag 2 here is errno, whereas the client head uses tag 2 for msgid, so the two heads are
		/// not interchangeable on the wire. HeatBeat treats errno 0 as a successful heartbeat
		/// reply.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="errno", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int errno
		{
			get { return _errno; }
			set { _errno = value; }
		}
		
		/// <summary>
		/// seq is required in the client head but optional here, so a reply with seq 0 carries no
		/// seq field at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int seq
		{
			get { return _seq; }
			set { _seq = value; }
		}

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
	}
	
}
