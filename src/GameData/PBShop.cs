/*
 * Protobuf-net contracts for shop rows. Each PBShopProperty holds an entry id, the ItemID it
 * sells, OriPce and NowPce amounts, LimitBuy, LimitLv and LimitVip limits, and a Sort key. PBShop
 * carries these rows as one repeated field. Nothing here orders or validates the rows, so sorting
 * and limit checks are left to the code that reads ShopList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBShopProperty")]
  public class PBShopProperty : IExtensible
  {
    private int _ID;
    /// <summary>
    /// TwosComplement writes plain varints: small non-negative ints take one or two bytes, while a
    /// negative value takes ten.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _ItemID;
    /// <summary>
    /// Fields left at 0 are not written. A row whose ItemID is 0 decodes exactly like one that
    /// never set it.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"ItemID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ItemID
    {
      get { return _ItemID; }
      set { _ItemID = value; }
    }
    private int _OriPce;
    [ProtoMember(3, IsRequired = false, Name=@"OriPce", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int OriPce
    {
      get { return _OriPce; }
      set { _OriPce = value; }
    }
    private int _NowPce;
    [ProtoMember(4, IsRequired = false, Name=@"NowPce", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int NowPce
    {
      get { return _NowPce; }
      set { _NowPce = value; }
    }
    private int _LimitBuy;
    [ProtoMember(5, IsRequired = false, Name=@"LimitBuy", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int LimitBuy
    {
      get { return _LimitBuy; }
      set { _LimitBuy = value; }
    }
    private int _LimitLv;
    [ProtoMember(6, IsRequired = false, Name=@"LimitLv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int LimitLv
    {
      get { return _LimitLv; }
      set { _LimitLv = value; }
    }
    private int _LimitVip;
    [ProtoMember(7, IsRequired = false, Name=@"LimitVip", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int LimitVip
    {
      get { return _LimitVip; }
      set { _LimitVip = value; }
    }
    /// <summary>
    /// Sort is only stored here. ShopList keeps wire order until a caller sorts it.
    /// </summary>
    private int _Sort;
    [ProtoMember(8, IsRequired = false, Name=@"Sort", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Sort
    {
      get { return _Sort; }
      set { _Sort = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBShop")]
  public class PBShop : IExtensible
  {
    /// <summary>
    /// Read-only list with no setter. Protobuf-net adds decoded rows to this same instance, and
    /// callers fill it with Add.
    /// </summary>
    private readonly List<PBShopProperty> _ShopList = new List<PBShopProperty>();
    [ProtoMember(1, Name=@"ShopList", DataFormat = DataFormat.Default)]
    public List<PBShopProperty> ShopList
    {
      get { return _ShopList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
