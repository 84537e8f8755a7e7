/*
 * Defines SCLVBoss as a repeated list of OneBoss messages, each holding only an int id at tag 1.
 * Each OneBoss is written as its own nested message. An element whose id is 0 still appears in the
 * list after decoding, as an empty entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"OneBoss")]
  public class OneBoss : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"SCLVBoss")]
  public class SCLVBoss : IExtensible
  {
    private readonly List<OneBoss> _oneboss = new List<OneBoss>();
    [ProtoMember(1, Name=@"oneboss", DataFormat = DataFormat.Default)]
    public List<OneBoss> oneboss
    {
      get { return _oneboss; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
