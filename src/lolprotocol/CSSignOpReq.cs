/*
 * Protobuf-net message with four optional integers, id, pos, type and takeoff, and an optional
 * nested OneSign message in field 5. The integers are skipped at 0 and the nested message is
 * skipped at null.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSSignOpReq")]
  public class CSSignOpReq : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _pos;
    /// <summary>
    /// pos uses the same varint format as the other integers, so negative values take ten bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private int _type;
    [ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _takeoff;
    /// <summary>
    /// takeoff 1 is written as 20 01.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"takeoff", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int takeoff
    {
      get { return _takeoff; }
      set { _takeoff = value; }
    }
    /// <summary>
    /// Reference to a nested message, null by default; while it is null field 5 is absent, and on
    /// reading it stays null unless that field arrives.
    /// </summary>
    private OneSign _sign;
    [ProtoMember(5, IsRequired = false, Name=@"sign", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public OneSign sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
