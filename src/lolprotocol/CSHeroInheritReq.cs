/*
 * Protobuf-net request with id, inheritid and pos as fields 1 to 3, each an optional int omitted
 * while zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSHeroInheritReq")]
  public class CSHeroInheritReq : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _inheritid;
    [ProtoMember(2, IsRequired = false, Name=@"inheritid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int inheritid
    {
      get { return _inheritid; }
      set { _inheritid = value; }
    }
    /// <summary>
    /// A pos of 0 is not sent and reads back as 0, so 0 cannot be told apart from unset.
    /// </summary>
    private int _pos;
    [ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// Keeps fields this class doesn't declare across a read and write.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
