/*
 * Protobuf-net message with two optional ints, questid as field 1 and annsetnum as field 2. A zero
 * value equals its DefaultValue and is left off the wire, and a missing field reads back as zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"AnnSetNum")]
  public class AnnSetNum : IExtensible
  {
    private int _questid;
    [ProtoMember(1, IsRequired = false, Name=@"questid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int questid
    {
      get { return _questid; }
      set { _questid = value; }
    }
    private int _annsetnum;
    [ProtoMember(2, IsRequired = false, Name=@"annsetnum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int annsetnum
    {
      get { return _annsetnum; }
      set { _annsetnum = value; }
    }
    /// <summary>
    /// Keeps undeclared fields so a read-then-write passes them through.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
