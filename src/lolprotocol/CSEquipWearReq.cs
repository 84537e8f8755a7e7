/*
 * Protobuf-net request with five optional ints: id, itemid, equipid, equipitemid and pos as fields
 * 1 to 5.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSEquipWearReq")]
  public class CSEquipWearReq : IExtensible
  {
    /// <summary>
    /// Field numbers, not member order, tie each value to the wire, so reordering the properties is
    /// harmless but renumbering is not.
    /// </summary>
    private int _id;
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _itemid;
    [ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private int _equipid;
    [ProtoMember(3, IsRequired = false, Name=@"equipid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int equipid
    {
      get { return _equipid; }
      set { _equipid = value; }
    }
    private int _equipitemid;
    [ProtoMember(4, IsRequired = false, Name=@"equipitemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int equipitemid
    {
      get { return _equipitemid; }
      set { _equipitemid = value; }
    }
    /// <summary>
    /// A pos of zero is not written and reads back as zero, the same as if it were never set.
    /// </summary>
    private int _pos;
    [ProtoMember(5, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// Holds fields this class doesn't declare; it is created only when protobuf-net requests it.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
