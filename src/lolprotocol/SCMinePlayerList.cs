/*
 * Message holding a repeated list of nested OneMinePlayer messages at tag 1 and a robtimes int at
 * tag 2. The robtimes field is omitted when zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCMinePlayerList")]
  public class SCMinePlayerList : IExtensible
  {
    /// <summary>
    /// Decoding appends to this existing list, so decoding again into the same instance keeps the
    /// earlier entries.
    /// </summary>
    private readonly List<OneMinePlayer> _mineplayer = new List<OneMinePlayer>();
    [ProtoMember(1, Name=@"mineplayer", DataFormat = DataFormat.Default)]
    public List<OneMinePlayer> mineplayer
    {
      get { return _mineplayer; }
    }
    private int _robtimes;
    [ProtoMember(2, IsRequired = false, Name=@"robtimes", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int robtimes
    {
      get { return _robtimes; }
      set { _robtimes = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
