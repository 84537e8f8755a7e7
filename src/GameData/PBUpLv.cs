/*
 * Protobuf-net contracts for level-up entries. Each PBUpLvProperty pairs an ID and a level Lv with
 * a Reward string and a Txt string, and PBUpLv carries them as one repeated list. Reward is kept
 * as raw text, and nothing here parses it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBUpLvProperty")]
  public class PBUpLvProperty : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Lv;
    /// <summary>
    /// Nothing ties Lv to an entry's position in UpLvList. Finding the entry for a level means
    /// searching the list by value.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"Lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Lv
    {
      get { return _Lv; }
      set { _Lv = value; }
    }
    private string _Reward = "";
    /// <summary>
    /// An empty Reward is not written and decodes as empty, the same as a missing field.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"Reward", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Reward
    {
      get { return _Reward; }
      set { _Reward = value; }
    }
    private string _Txt = "";
    [ProtoMember(4, IsRequired = false, Name=@"Txt", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Txt
    {
      get { return _Txt; }
      set { _Txt = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBUpLv")]
  public class PBUpLv : IExtensible
  {
    /// <summary>
    /// Rows keep wire order. The list has no setter and starts empty.
    /// </summary>
    private readonly List<PBUpLvProperty> _UpLvList = new List<PBUpLvProperty>();
    [ProtoMember(1, Name=@"UpLvList", DataFormat = DataFormat.Default)]
    public List<PBUpLvProperty> UpLvList
    {
      get { return _UpLvList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
