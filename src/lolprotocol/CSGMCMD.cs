/*
 * Protobuf-net request pairing itemid (field 1) with num (field 2), two optional varint ints.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSGMCMD")]
  public class CSGMCMD : IExtensible
  {
    private int _itemid;
    [ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    /// <summary>
    /// A num of 0 is the DefaultValue and is not sent, so a zero count and an unset one look alike
    /// on the wire.
    /// </summary>
    private int _num;
    [ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
