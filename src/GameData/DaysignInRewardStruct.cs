/*
 * A protobuf-net message with an item id (field 1) and a count (field 2). Both are optional
 * varints whose default is 0. A value equal to the default is not written, so a reader gets 0 back
 * for both "zero" and "missing".
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"DaysignInRewardStruct")]
  public class DaysignInRewardStruct : IExtensible
  {
    private int _itemID;
    /// <summary>
    /// TwosComplement is a plain varint, so a negative id takes ten bytes on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"itemID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemID
    {
      get { return _itemID; }
      set { _itemID = value; }
    }
    private int _itemNum;
    [ProtoMember(2, IsRequired = false, Name=@"itemNum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemNum
    {
      get { return _itemNum; }
      set { _itemNum = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
