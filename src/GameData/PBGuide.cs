/*
 * Defines a guide table: PBGuide carries a repeated list of PBGuideProperty rows, and each row
 * pairs a module number and a num value with a content string. Reading one PBGuide message fills
 * PBGuideList in input order. Nothing here indexes or orders the rows, so lookups by module and
 * num are up to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBGuideProperty")]
  public class PBGuideProperty : IExtensible
  {
    private int _module;
    /// <summary>
    /// If two rows share the same module and num, both are kept, because the list holds whatever
    /// the input contains with no uniqueness check.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"module", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int module
    {
      get { return _module; }
      set { _module = value; }
    }
    private int _num;
    [ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private string _content = "";
    [ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBGuide")]
  public class PBGuide : IExtensible
  {
    private readonly List<PBGuideProperty> _PBGuideList = new List<PBGuideProperty>();
    [ProtoMember(1, Name=@"PBGuideList", DataFormat = DataFormat.Default)]
    public List<PBGuideProperty> PBGuideList
    {
      get { return _PBGuideList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
