/*
 * Three optional varint integers, svrid, uin and lv, fill fields 1 to 3 of this protobuf-net
 * message, each skipped while 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"OneSvr")]
  public class OneSvr : IExtensible
  {
    private int _svrid;
    [ProtoMember(1, IsRequired = false, Name=@"svrid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int svrid
    {
      get { return _svrid; }
      set { _svrid = value; }
    }
    private int _uin;
    /// <summary>
    /// uin is a signed 32-bit int, so values above 2147483647 cannot be held and negative ones take
    /// ten bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"uin", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int uin
    {
      get { return _uin; }
      set { _uin = value; }
    }
    private int _lv;
    /// <summary>
    /// lv 30 is written as 18 1E.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
