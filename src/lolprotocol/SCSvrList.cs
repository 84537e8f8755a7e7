/*
 * Message with an svrnum int, a repeated list of nested OneSvr messages and a lastsvr int, at tags
 * 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCSvrList")]
  public class SCSvrList : IExtensible
  {
    /// <summary>
    /// Carried separately from the svr list. Nothing here ties svrnum to svr.Count, so the two can
    /// disagree.
    /// </summary>
    private int _svrnum;
    [ProtoMember(1, IsRequired = false, Name=@"svrnum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int svrnum
    {
      get { return _svrnum; }
      set { _svrnum = value; }
    }
    private readonly List<OneSvr> _svr = new List<OneSvr>();
    [ProtoMember(2, Name=@"svr", DataFormat = DataFormat.Default)]
    public List<OneSvr> svr
    {
      get { return _svr; }
    }
    /// <summary>
    /// A plain int omitted when zero, so a zero lastsvr decodes the same as none sent.
    /// </summary>
    private int _lastsvr;
    [ProtoMember(3, IsRequired = false, Name=@"lastsvr", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lastsvr
    {
      get { return _lastsvr; }
      set { _lastsvr = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
