/*
 * Pairs an integer vip with an integer flag as one protobuf-net message. Both are optional
 * varints, so a zero value is omitted when writing and reads back as zero, while a negative value
 * costs ten bytes on the wire.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBOneGiftInfo")]
  public class PBOneGiftInfo : IExtensible
  {
    private int _vip;
    [ProtoMember(1, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _flag;
    [ProtoMember(2, IsRequired = false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
