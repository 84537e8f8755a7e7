/*
 * Defines a help table as a protobuf-net message: PBHelp holds HelpList, a repeated field of
 * PBHelpProperty rows that each carry an integer ID, a name and a help text. Rows come back in the
 * order they were written. An ID of zero can't be told apart from an absent ID, because zero is
 * the default and is not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBHelpProperty")]
  public class PBHelpProperty : IExtensible
  {
    private int _ID;
    [ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private string _Name = "";
    [ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private string _HelpText = "";
    [ProtoMember(3, IsRequired = false, Name=@"HelpText", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string HelpText
    {
      get { return _HelpText; }
      set { _HelpText = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBHelp")]
  public class PBHelp : IExtensible
  {
    /// <summary>
    /// HelpList has no setter, so callers clear or add to this one instance, and reading appends to
    /// it.
    /// </summary>
    private readonly List<PBHelpProperty> _HelpList = new List<PBHelpProperty>();
    [ProtoMember(1, Name=@"HelpList", DataFormat = DataFormat.Default)]
    public List<PBHelpProperty> HelpList
    {
      get { return _HelpList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
