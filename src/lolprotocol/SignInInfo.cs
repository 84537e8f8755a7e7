/*
 * Defines a nested sign-in message. SignInInfo holds four int scalars and a repeated list of
 * OneSignInDay, each day holds a repeated list of OneSignInItem, and each item holds itemid and
 * itemnun. Decoding builds the items first, adds them to their day, then adds the day to
 * onedayinfo, keeping wire order at both levels. Nothing in the contract links the scalar counts
 * to the list lengths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"OneSignInItem")]
  public class OneSignInItem : IExtensible
  {
    private int _itemid;
    [ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    /// <summary>
    /// Tag 2, varint-encoded and omitted when zero. The binary wire carries only the tag number, so
    /// the Name value does not affect binary decoding.
    /// </summary>
    private int _itemnun;
    [ProtoMember(2, IsRequired = false, Name=@"itemnun", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemnun
    {
      get { return _itemnun; }
      set { _itemnun = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"OneSignInDay")]
  public class OneSignInDay : IExtensible
  {
    /// <summary>
    /// A day holds only this list. A day with no items encodes as an empty nested message and still
    /// decodes as a OneSignInDay with an empty list.
    /// </summary>
    private readonly List<OneSignInItem> _oneiteminfo = new List<OneSignInItem>();
    [ProtoMember(1, Name=@"oneiteminfo", DataFormat = DataFormat.Default)]
    public List<OneSignInItem> oneiteminfo
    {
      get { return _oneiteminfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"SignInInfo")]
  public class SignInInfo : IExtensible
  {
    private int _firstsigninnum;
    [ProtoMember(1, IsRequired = false, Name=@"firstsigninnum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int firstsigninnum
    {
      get { return _firstsigninnum; }
      set { _firstsigninnum = value; }
    }
    private int _nowsignnum;
    [ProtoMember(2, IsRequired = false, Name=@"nowsignnum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int nowsignnum
    {
      get { return _nowsignnum; }
      set { _nowsignnum = value; }
    }
    private int _signinflag;
    [ProtoMember(3, IsRequired = false, Name=@"signinflag", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int signinflag
    {
      get { return _signinflag; }
      set { _signinflag = value; }
    }
    private int _isdisplay;
    [ProtoMember(4, IsRequired = false, Name=@"isdisplay", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int isdisplay
    {
      get { return _isdisplay; }
      set { _isdisplay = value; }
    }
    /// <summary>
    /// Tag 5 comes after the four scalars. Decoding appends days to this get-only list, so its
    /// index order follows the order in which they arrive.
    /// </summary>
    private readonly List<OneSignInDay> _onedayinfo = new List<OneSignInDay>();
    [ProtoMember(5, Name=@"onedayinfo", DataFormat = DataFormat.Default)]
    public List<OneSignInDay> onedayinfo
    {
      get { return _onedayinfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
