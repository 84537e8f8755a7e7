/*
 * Message that combines a repeated list of nested SCMineInfo messages at tag 1 with two int
 * counters, minetimes and robtimes, at tags 2 and 3. The counters are skipped on encode when zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCOpSignMine")]
  public class SCOpSignMine : IExtensible
  {
    /// <summary>
    /// Each SCMineInfo is a full nested message. Decoding creates one for each occurrence and adds
    /// it to this get-only list.
    /// </summary>
    private readonly List<SCMineInfo> _mineinfo = new List<SCMineInfo>();
    [ProtoMember(1, Name=@"mineinfo", DataFormat = DataFormat.Default)]
    public List<SCMineInfo> mineinfo
    {
      get { return _mineinfo; }
    }
    private int _minetimes;
    [ProtoMember(2, IsRequired = false, Name=@"minetimes", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int minetimes
    {
      get { return _minetimes; }
      set { _minetimes = value; }
    }
    private int _robtimes;
    [ProtoMember(3, IsRequired = false, Name=@"robtimes", DataFormat = DataFormat.TwosComplement)]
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
