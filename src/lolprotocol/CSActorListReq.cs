/*
 * Protobuf-net request with four optional ints: fuin, flag, itemflag and login as fields 1 to 4,
 * each a plain varint omitted when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSActorListReq")]
  public class CSActorListReq : IExtensible
  {
    private int _fuin;
    /// <summary>
    /// The number in ProtoMember, not the member's position, identifies the value on the wire, so
    /// changing one breaks reading by the other side.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"fuin", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int fuin
    {
      get { return _fuin; }
      set { _fuin = value; }
    }
    private int _flag;
    [ProtoMember(2, IsRequired = false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private int _itemflag;
    [ProtoMember(3, IsRequired = false, Name=@"itemflag", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemflag
    {
      get { return _itemflag; }
      set { _itemflag = value; }
    }
    private int _login;
    [ProtoMember(4, IsRequired = false, Name=@"login", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int login
    {
      get { return _login; }
      set { _login = value; }
    }
    /// <summary>
    /// Created only when protobuf-net asks with createIfMissing; it holds fields this class doesn't
    /// declare.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
