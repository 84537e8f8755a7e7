/*
 * Two protobuf-net messages for VIP gifts: VipGiftInfo carries a repeated field 1 of OneVipGift
 * entries, and each entry pairs a viplv with a flag, both optional varint integers that default to
 * 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"OneVipGift")]
  public class OneVipGift : IExtensible
  {
    private int _viplv;
    [ProtoMember(1, IsRequired = false, Name=@"viplv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int viplv
    {
      get { return _viplv; }
      set { _viplv = value; }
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

  [Serializable, ProtoContract(Name=@"VipGiftInfo")]
  public class VipGiftInfo : IExtensible
  {
    /// <summary>
    /// The list is created once and has no setter, so protobuf-net adds decoded entries to this
    /// same instance; a message with no entries gives an empty list, never null.
    /// </summary>
    private readonly List<OneVipGift> _oneinfo = new List<OneVipGift>();
    [ProtoMember(1, Name=@"oneinfo", DataFormat = DataFormat.Default)]
    public List<OneVipGift> oneinfo
    {
      get { return _oneinfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
