/// <summary>
/// 已领取的升级礼包记录(PBUser.uplvrecord)
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"UserUpLvRecord")]
[global::System.Serializable]
public class UserUpLvRecord : global::ProtoBuf.IExtensible
{
	/// <summary>
	/// Backing field for id (field 1), written as a plain varint, so a negative value takes ten
	/// bytes; zero matches the DefaultValue and is not written.
	/// </summary>
	private int _id;
	[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
	[global::System.ComponentModel.DefaultValue(default(int))]
	public int id {
		get { return _id; }
		set { _id = value; }
	}

	/// <summary>
	/// Holds any fields this class doesn't declare, so they survive a read-then-write.
	/// </summary>
	private global::ProtoBuf.IExtension extensionObject;
	global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
