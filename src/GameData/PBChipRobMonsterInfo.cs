/*
 * Carries three integers, monsrtId, monsterLv and pos, as one protobuf-net message, and
 * PBChipRobList holds a list of them in its info field.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBChipRobMonsterInfo")]
  public class PBChipRobMonsterInfo : IExtensible
  {
    private int _monsrtId;
    /// <summary>
    /// Only the number 1 identifies this value in binary data, and the Name string is used for
    /// schema export, not for decoding. A value of zero equals the default, so it is omitted from
    /// the output and reads back as zero.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"monsrtId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int monsrtId
    {
      get { return _monsrtId; }
      set { _monsrtId = value; }
    }
    private int _monsterLv;
    [ProtoMember(2, IsRequired = false, Name=@"monsterLv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int monsterLv
    {
      get { return _monsterLv; }
      set { _monsterLv = value; }
    }
    private int _pos;
    [ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
