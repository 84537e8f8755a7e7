/*
 * Defines two protobuf-net message pairs, each a row class plus a wrapper that holds a list of
 * rows: PBDoingallseverProperty inside PBDoingallsever, and PBDoingsaleProperty inside
 * PBDoingsale. Serializing a wrapper writes every row as repeated field 1. Each row writes its
 * members under the numeric tags on its ProtoMember attributes, so those tags, not the C# names or
 * declaration order, define the wire format. Rows keep fields with undeclared tags in a
 * per-instance extension object, so such data survives a read and rewrite. No logic runs beyond
 * storing and returning values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  /// <summary>
  /// Row of the PBDoingallsever table, with seventeen members under tags 1 to 17 that mix strings
  /// and ints, starting with an int ID.
  /// </summary>
  [Serializable, ProtoContract(Name=@"PBDoingallseverProperty")]
  public class PBDoingallseverProperty : IExtensible
  {
    private int _ID;
    /// <summary>
    /// String fields start as string.Empty to match their DefaultValue(""). An empty string is left
    /// out when serializing, and an absent field is never assigned on read, so the field keeps this
    /// initial value and a missing string reads back as empty rather than null.
    /// </summary>
    private string _name = string.Empty;
    private string _time1 = string.Empty;
    private string _time2 = string.Empty;
    private string _Content = string.Empty;
    private string _Reward1 = string.Empty;
    private string _Reward2 = string.Empty;
    private string _Reward3 = string.Empty;
    private string _Reward4 = string.Empty;
    private string _Reward5 = string.Empty;
    private string _Reward6 = string.Empty;
    private string _Reward7 = string.Empty;
    private int _type;
    private string _Need = string.Empty;
    private string _NeedText = string.Empty;
    private string _Go = string.Empty;
    private int _picID;
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare; it is created lazily
    /// through GetExtensionObject and kept per instance.
    /// </summary>
    private IExtension extensionObject;

    /// <summary>
    /// IsRequired = true makes ID always written, even when 0, unlike the optional members below.
    /// TwosComplement encodes it as a plain varint, so a negative ID takes ten bytes on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Optional strings with DefaultValue("") are skipped on write when empty. For example, name =
    /// "" writes no tag 2 bytes at all, while name = "x" writes tag 2 followed by the
    /// length-prefixed text.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"time1", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string time1
    {
      get { return _time1; }
      set { _time1 = value; }
    }
    [ProtoMember(4, IsRequired = false, Name=@"time2", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string time2
    {
      get { return _time2; }
      set { _time2 = value; }
    }
    [ProtoMember(5, IsRequired = false, Name=@"Content", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Content
    {
      get { return _Content; }
      set { _Content = value; }
    }
    [ProtoMember(6, IsRequired = false, Name=@"Reward1", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Reward1
    {
      get { return _Reward1; }
      set { _Reward1 = value; }
    }
    [ProtoMember(7, IsRequired = false, Name=@"Reward2", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Reward2
    {
      get { return _Reward2; }
      set { _Reward2 = value; }
    }
    [ProtoMember(8, IsRequired = false, Name=@"Reward3", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Reward3
    {
      get { return _Reward3; }
      set { _Reward3 = value; }
    }
    [ProtoMember(9, IsRequired = false, Name=@"Reward4", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Reward4
    {
      get { return _Reward4; }
      set { _Reward4 = value; }
    }
    [ProtoMember(10, IsRequired = false, Name=@"Reward5", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Reward5
    {
      get { return _Reward5; }
      set { _Reward5 = value; }
    }
    [ProtoMember(11, IsRequired = false, Name=@"Reward6", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Reward6
    {
      get { return _Reward6; }
      set { _Reward6 = value; }
    }
    [ProtoMember(12, IsRequired = false, Name=@"Reward7", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Reward7
    {
      get { return _Reward7; }
      set { _Reward7 = value; }
    }
    /// <summary>
    /// Optional int with default 0: a value of 0 is not written, so 0 and an absent field read back
    /// identically.
    /// </summary>
    [ProtoMember(13, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    [ProtoMember(14, IsRequired = false, Name=@"Need", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Need
    {
      get { return _Need; }
      set { _Need = value; }
    }
    [ProtoMember(15, IsRequired = false, Name=@"NeedText", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string NeedText
    {
      get { return _NeedText; }
      set { _NeedText = value; }
    }
    [ProtoMember(16, IsRequired = false, Name=@"Go", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Go
    {
      get { return _Go; }
      set { _Go = value; }
    }
    [ProtoMember(17, IsRequired = false, Name=@"picID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int picID
    {
      get { return _picID; }
      set { _picID = value; }
    }
    /// <summary>
    /// Explicit IExtensible implementation used by protobuf-net. With createIfMissing = false it
    /// returns the current store, which is null if none exists yet; with true it allocates one into
    /// extensionObject on first use.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper message whose only content is the row list under tag 1, so one serialized
  /// PBDoingallsever carries the whole table.
  /// </summary>
  [Serializable, ProtoContract(Name=@"PBDoingallsever")]
  public class PBDoingallsever : IExtensible
  {
    /// <summary>
    /// The list is created once, is readonly and is exposed through a getter-only property, so
    /// callers and the deserializer add to this same instance rather than replace it. Deserializing
    /// into an existing object appends rows after any already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBDoingallseverProperty> _PBDoingallseverList = new global::System.Collections.Generic.List<PBDoingallseverProperty>();
    [ProtoMember(1, Name=@"PBDoingallseverList", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<PBDoingallseverProperty> PBDoingallseverList
    {
      get { return _PBDoingallseverList; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Row of the PBDoingsale table under tags 1 to 21: ID, name, two time strings and Content, then
  /// five repeated groups of bag, price and amount, then picID.
  /// </summary>
  [Serializable, ProtoContract(Name=@"PBDoingsaleProperty")]
  public class PBDoingsaleProperty : IExtensible
  {
    private int _ID;
    private string _name = string.Empty;
    private string _time1 = string.Empty;
    private string _time2 = string.Empty;
    private string _Content = string.Empty;
    /// <summary>
    /// The five slot groups are flat fields rather than a list. Slot n uses tags 3n+3, 3n+4 and
    /// 3n+5 for bag, price and amount; for example, slot 2 is tags 9, 10 and 11. Because tag 21 is
    /// already picID, any further slot would need tags above 21.
    /// </summary>
    private int _bag1;
    private int _price1;
    private int _amount1;
    private int _bag2;
    private int _price2;
    private int _amount2;
    private int _bag3;
    private int _price3;
    private int _amount3;
    private int _bag4;
    private int _price4;
    private int _amount4;
    private int _bag5;
    private int _price5;
    private int _amount5;
    private int _picID;
    private IExtension extensionObject;

    /// <summary>
    /// Required like every row's ID in this document, so it is always written even when 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"time1", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string time1
    {
      get { return _time1; }
      set { _time1 = value; }
    }
    [ProtoMember(4, IsRequired = false, Name=@"time2", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string time2
    {
      get { return _time2; }
      set { _time2 = value; }
    }
    [ProtoMember(5, IsRequired = false, Name=@"Content", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Content
    {
      get { return _Content; }
      set { _Content = value; }
    }
    /// <summary>
    /// Zero is the default for each bag, price and amount, so an unused slot with all three at 0
    /// adds no bytes to the message.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name=@"bag1", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int bag1
    {
      get { return _bag1; }
      set { _bag1 = value; }
    }
    [ProtoMember(7, IsRequired = false, Name=@"price1", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int price1
    {
      get { return _price1; }
      set { _price1 = value; }
    }
    [ProtoMember(8, IsRequired = false, Name=@"amount1", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int amount1
    {
      get { return _amount1; }
      set { _amount1 = value; }
    }
    [ProtoMember(9, IsRequired = false, Name=@"bag2", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int bag2
    {
      get { return _bag2; }
      set { _bag2 = value; }
    }
    [ProtoMember(10, IsRequired = false, Name=@"price2", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int price2
    {
      get { return _price2; }
      set { _price2 = value; }
    }
    [ProtoMember(11, IsRequired = false, Name=@"amount2", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int amount2
    {
      get { return _amount2; }
      set { _amount2 = value; }
    }
    [ProtoMember(12, IsRequired = false, Name=@"bag3", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int bag3
    {
      get { return _bag3; }
      set { _bag3 = value; }
    }
    [ProtoMember(13, IsRequired = false, Name=@"price3", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int price3
    {
      get { return _price3; }
      set { _price3 = value; }
    }
    [ProtoMember(14, IsRequired = false, Name=@"amount3", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int amount3
    {
      get { return _amount3; }
      set { _amount3 = value; }
    }
    [ProtoMember(15, IsRequired = false, Name=@"bag4", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int bag4
    {
      get { return _bag4; }
      set { _bag4 = value; }
    }
    [ProtoMember(16, IsRequired = false, Name=@"price4", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int price4
    {
      get { return _price4; }
      set { _price4 = value; }
    }
    [ProtoMember(17, IsRequired = false, Name=@"amount4", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int amount4
    {
      get { return _amount4; }
      set { _amount4 = value; }
    }
    [ProtoMember(18, IsRequired = false, Name=@"bag5", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int bag5
    {
      get { return _bag5; }
      set { _bag5 = value; }
    }
    [ProtoMember(19, IsRequired = false, Name=@"price5", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int price5
    {
      get { return _price5; }
      set { _price5 = value; }
    }
    [ProtoMember(20, IsRequired = false, Name=@"amount5", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int amount5
    {
      get { return _amount5; }
      set { _amount5 = value; }
    }
    /// <summary>
    /// picID follows the slots at tag 21. Changing any tag number here breaks reading data written
    /// with the current numbering.
    /// </summary>
    [ProtoMember(21, IsRequired = false, Name=@"picID", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int picID
    {
      get { return _picID; }
      set { _picID = value; }
    }
    /// <summary>
    /// Same lazily created extension store as the other row classes, kept in this instance's
    /// extensionObject.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper holding the PBDoingsale rows as repeated field 1, with the same layout as
  /// PBDoingallsever.
  /// </summary>
  [Serializable, ProtoContract(Name=@"PBDoingsale")]
  public class PBDoingsale : IExtensible
  {
    /// <summary>
    /// Readonly and exposed without a setter, so deserializing appends rows to this list; clear it
    /// first when reloading into an existing instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBDoingsaleProperty> _PBDoingsaleList = new global::System.Collections.Generic.List<PBDoingsaleProperty>();
    [ProtoMember(1, Name=@"PBDoingsaleList", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<PBDoingsaleProperty> PBDoingsaleList
    {
      get { return _PBDoingsaleList; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
