/*
 * Protobuf-net message with a repeated OnePosition list plus the optional integers strongheroid
 * and combat. The list has no setter, so callers fill it in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSPositionChangeReq")]
  public class CSPositionChangeReq : IExtensible
  {
    /// <summary>
    /// Created once and never replaced; the deserializer appends each decoded element to it, and an
    /// empty list writes nothing.
    /// </summary>
    private readonly List<OnePosition> _position = new List<OnePosition>();
    [ProtoMember(1, Name=@"position", DataFormat = DataFormat.Default)]
    public List<OnePosition> position
    {
      get { return _position; }
    }
    private int _strongheroid;
    [ProtoMember(2, IsRequired = false, Name=@"strongheroid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int strongheroid
    {
      get { return _strongheroid; }
      set { _strongheroid = value; }
    }
    private int _combat;
    /// <summary>
    /// combat stays 0 when field 3 is absent, and a combat of 0 is itself never sent.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"combat", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int combat
    {
      get { return _combat; }
      set { _combat = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
