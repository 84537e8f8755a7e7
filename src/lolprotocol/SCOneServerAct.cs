/*
 * Message with two int scalars, actid and val, plus a repeated int field getid at tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCOneServerAct")]
  public class SCOneServerAct : IExtensible
  {
    private int _actid;
    [ProtoMember(1, IsRequired = false, Name=@"actid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int actid
    {
      get { return _actid; }
      set { _actid = value; }
    }
    private int _val;
    [ProtoMember(2, IsRequired = false, Name=@"val", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int val
    {
      get { return _val; }
      set { _val = value; }
    }
    /// <summary>
    /// Declared without IsPacked, so each int is written with its own tag and varint rather than in
    /// one packed block. Duplicate values are kept, and decoding appends them in order.
    /// </summary>
    private readonly List<int> _getid = new List<int>();
    [ProtoMember(3, Name=@"getid", DataFormat = DataFormat.TwosComplement)]
    public List<int> getid
    {
      get { return _getid; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
