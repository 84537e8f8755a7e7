/*
 * Protobuf-net contracts for a list of tip texts. PBTips holds repeated PBTipsProperty entries
 * under tag 1, and each entry carries one text string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBTipsProperty")]
  public class PBTipsProperty : IExtensible
  {
    /// <summary>
    /// Starts empty. An empty text is skipped on write and comes back empty after decoding.
    /// </summary>
    private string _text = "";
    [ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBTips")]
  public class PBTips : IExtensible
  {
    /// <summary>
    /// Filled in place by deserialization or by Add, because the list has no setter.
    /// </summary>
    private readonly List<PBTipsProperty> _PBTipsList = new List<PBTipsProperty>();
    [ProtoMember(1, Name=@"PBTipsList", DataFormat = DataFormat.Default)]
    public List<PBTipsProperty> PBTipsList
    {
      get { return _PBTipsList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
