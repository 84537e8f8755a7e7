/*
 * Protobuf-net contracts for a list of sound entries. PBSounds carries repeated PBSoundsProperty
 * items under tag 1, and each item has a single Name string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBSoundsProperty")]
  public class PBSoundsProperty : IExtensible
  {
    private string _Name = "";
    [ProtoMember(1, IsRequired = false, Name=@"Name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBSounds")]
  public class PBSounds : IExtensible
  {
    /// <summary>
    /// No setter: decoded items are appended to this list, which starts empty with the message.
    /// </summary>
    private readonly List<PBSoundsProperty> _SoundsList = new List<PBSoundsProperty>();
    [ProtoMember(1, Name=@"SoundsList", DataFormat = DataFormat.Default)]
    public List<PBSoundsProperty> SoundsList
    {
      get { return _SoundsList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
