/*
 * Message that pairs a repeated list of nested OneLandWarBoxList messages at tag 1 with a pos int
 * at tag 2. The pos field is omitted when zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCLandWarBoxList")]
  public class SCLandWarBoxList : IExtensible
  {
    /// <summary>
    /// Get-only, so decoding appends to this instance's list instead of assigning a new one.
    /// </summary>
    private readonly List<OneLandWarBoxList> _boxlist = new List<OneLandWarBoxList>();
    [ProtoMember(1, Name=@"boxlist", DataFormat = DataFormat.Default)]
    public List<OneLandWarBoxList> boxlist
    {
      get { return _boxlist; }
    }
    private int _pos;
    [ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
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
