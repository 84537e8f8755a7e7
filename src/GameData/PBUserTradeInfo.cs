/*
 * Protobuf-net message for a user's trade state. It has scalar cash, rank, lastrank, lefttime,
 * exchangemoney and freelefttime fields, plus three repeated lists of OneTrade, OneBuyTradeItem
 * and OneRadio entries. Tags 1 to 5 are scalars, 6 to 8 are the lists, and 9 is a scalar again.
 * Tag numbers decide the wire layout, not the order of the members in the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBUserTradeInfo")]
  public class PBUserTradeInfo : IExtensible
  {
    private int _cash;
    [ProtoMember(1, IsRequired = false, Name=@"cash", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int cash
    {
      get { return _cash; }
      set { _cash = value; }
    }
    private int _rank;
    [ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _lastrank;
    [ProtoMember(3, IsRequired = false, Name=@"lastrank", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lastrank
    {
      get { return _lastrank; }
      set { _lastrank = value; }
    }
    private int _lefttime;
    /// <summary>
    /// lefttime and freelefttime are plain ints. Nothing in this class counts them down, so they
    /// keep the value received until something overwrites them.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"lefttime", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lefttime
    {
      get { return _lefttime; }
      set { _lefttime = value; }
    }
    private int _exchangemoney;
    [ProtoMember(5, IsRequired = false, Name=@"exchangemoney", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int exchangemoney
    {
      get { return _exchangemoney; }
      set { _exchangemoney = value; }
    }
    /// <summary>
    /// The three lists have no setters, and decoded entries are appended to these instances.
    /// Merging a second message into the same object adds to the lists instead of replacing them.
    /// </summary>
    private readonly List<OneTrade> _onetrade = new List<OneTrade>();
    [ProtoMember(6, Name=@"onetrade", DataFormat = DataFormat.Default)]
    public List<OneTrade> onetrade
    {
      get { return _onetrade; }
    }
    private readonly List<OneBuyTradeItem> _onebuytrade = new List<OneBuyTradeItem>();
    [ProtoMember(7, Name=@"onebuytrade", DataFormat = DataFormat.Default)]
    public List<OneBuyTradeItem> onebuytrade
    {
      get { return _onebuytrade; }
    }
    private readonly List<OneRadio> _oneradio = new List<OneRadio>();
    [ProtoMember(8, Name=@"oneradio", DataFormat = DataFormat.Default)]
    public List<OneRadio> oneradio
    {
      get { return _oneradio; }
    }
    private int _freelefttime;
    /// <summary>
    /// Tag 9 comes after the list tags. A value of 0 is not written and reads back as 0.
    /// </summary>
    [ProtoMember(9, IsRequired = false, Name=@"freelefttime", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int freelefttime
    {
      get { return _freelefttime; }
      set { _freelefttime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
