/*
 * Groups two counters with a repeated list of PBChipCombStruct entries into one protobuf-net
 * message, and each list element is written as its own length-prefixed field 3 entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBChipPageInfo")]
  public class PBChipPageInfo : IExtensible
  {
    private int _robPoint;
    [ProtoMember(1, IsRequired = false, Name=@"robPoint", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int robPoint
    {
      get { return _robPoint; }
      set { _robPoint = value; }
    }
    private int _curRobCount;
    [ProtoMember(2, IsRequired = false, Name=@"curRobCount", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int curRobCount
    {
      get { return _curRobCount; }
      set { _curRobCount = value; }
    }
    /// <summary>
    /// The list is created once and has no setter, so reading adds entries to this same instance
    /// and the property is never null. Merging into an object that already holds entries appends to
    /// them rather than replacing them.
    /// </summary>
    private readonly List<PBChipCombStruct> _combItemInfo = new List<PBChipCombStruct>();
    [ProtoMember(3, Name=@"combItemInfo", DataFormat = DataFormat.Default)]
    public List<PBChipCombStruct> combItemInfo
    {
      get { return _combItemInfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
