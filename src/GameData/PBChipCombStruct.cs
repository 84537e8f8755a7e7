/*
 * Holds one entry of four integers (id, num, flag, lastCleanTime) that protobuf-net reads and
 * writes as a message, and PBChipPageInfo keeps a list of these. Each property maps to a fixed
 * field number, so a property can be renamed without harm, but changing a number breaks
 * compatibility with data already stored or sent.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBChipCombStruct")]
  public class PBChipCombStruct : IExtensible
  {
    private int _id;
    /// <summary>
    /// TwosComplement writes a plain varint, so small positive values take one or two bytes and any
    /// negative value takes ten.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _num;
    [ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private int _flag;
    [ProtoMember(3, IsRequired = false, Name=@"flag", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private int _lastCleanTime;
    [ProtoMember(4, IsRequired = false, Name=@"lastCleanTime", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lastCleanTime
    {
      get { return _lastCleanTime; }
      set { _lastCleanTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
