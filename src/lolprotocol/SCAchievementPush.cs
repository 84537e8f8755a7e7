/*
 * Carries two optional varint integers, id and val, in fields 1 and 2 of a protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCAchievementPush")]
  public class SCAchievementPush : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _val;
    /// <summary>
    /// A val of 0 is not written, so such a message carries only id; id 1 with val 100 encodes as
    /// 08 01 10 64.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"val", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int val
    {
      get { return _val; }
      set { _val = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
