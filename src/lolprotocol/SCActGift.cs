/*
 * Defines SCActGift, an actid int plus a repeated list of SCOneBuyInfo messages, each of which
 * also pairs an actid with a buynum. Each buyinfo element is written as a nested message under tag
 * 2. Ints equal to 0 are left out, so a zero and an absent value decode the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  /// <summary>
  /// Keeps tags it does not declare in extensionObject, so they survive a decode followed by a
  /// re-encode.
  /// </summary>
  [Serializable, ProtoContract(Name=@"SCOneBuyInfo")]
  public class SCOneBuyInfo : IExtensible
  {
    private int _actid;
    [ProtoMember(1, IsRequired = false, Name=@"actid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int actid
    {
      get { return _actid; }
      set { _actid = value; }
    }
    private int _buynum;
    [ProtoMember(2, IsRequired = false, Name=@"buynum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int buynum
    {
      get { return _buynum; }
      set { _buynum = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"SCActGift")]
  public class SCActGift : IExtensible
  {
    private int _actid;
    [ProtoMember(1, IsRequired = false, Name=@"actid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int actid
    {
      get { return _actid; }
      set { _actid = value; }
    }
    /// <summary>
    /// Get-only, so decoding adds entries to this existing list instead of replacing it.
    /// </summary>
    private readonly List<SCOneBuyInfo> _buyinfo = new List<SCOneBuyInfo>();
    [ProtoMember(2, Name=@"buyinfo", DataFormat = DataFormat.Default)]
    public List<SCOneBuyInfo> buyinfo
    {
      get { return _buyinfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
