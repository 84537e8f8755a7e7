/*
 * Declares two protobuf-net table pairs: PBWishChestProperty rows in PBWishChest and
 * PBWishTreeProperty rows in PBWishTree, each wrapper holding its rows as repeated field 1. In
 * both row types the tag numbers do not follow the field declaration order, and only the tag on
 * each ProtoMember decides the wire layout. Apart from the required ID, members are optional and
 * are omitted on write when they hold 0 or an empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  /// <summary>
  /// Row holding an Item string and four Max/Min int pairs. The setters store each value as given,
  /// and nothing here relates a Min to its Max.
  /// </summary>
  [Serializable, ProtoContract(Name=@"PBWishChestProperty")]
  public class PBWishChestProperty : IExtensible
  {
    private int _ID;
    /// <summary>
    /// _Item is declared second, but its property carries tag 6, after the Gold2 pair at tags 4 and
    /// 5. protobuf-net writes members in tag order, so Item follows Gold2Min in the bytes.
    /// </summary>
    private string _Item = string.Empty;
    private int _Gold1Max;
    private int _Gold1Min;
    private int _Gold2Max;
    private int _Gold2Min;
    private int _MeltingMax;
    private int _MeltingMin;
    private int _StarMax;
    private int _StarMin;
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// Gold1Max and Gold1Min take tags 2 and 3, Gold2Max and Gold2Min take tags 4 and 5, and the
    /// Melting and Star pairs take tags 7 to 10; each pair lists Max before Min.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"Gold1Max", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int Gold1Max
    {
      get { return _Gold1Max; }
      set { _Gold1Max = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"Gold1Min", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int Gold1Min
    {
      get { return _Gold1Min; }
      set { _Gold1Min = value; }
    }
    [ProtoMember(4, IsRequired = false, Name=@"Gold2Max", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int Gold2Max
    {
      get { return _Gold2Max; }
      set { _Gold2Max = value; }
    }
    [ProtoMember(5, IsRequired = false, Name=@"Gold2Min", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int Gold2Min
    {
      get { return _Gold2Min; }
      set { _Gold2Min = value; }
    }
    /// <summary>
    /// Tag 6 sits between the Gold and Melting pairs. Renumbering it to match the field order would
    /// break reading data written with the current numbering.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name=@"Item", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Item
    {
      get { return _Item; }
      set { _Item = value; }
    }
    [ProtoMember(7, IsRequired = false, Name=@"MeltingMax", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int MeltingMax
    {
      get { return _MeltingMax; }
      set { _MeltingMax = value; }
    }
    [ProtoMember(8, IsRequired = false, Name=@"MeltingMin", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int MeltingMin
    {
      get { return _MeltingMin; }
      set { _MeltingMin = value; }
    }
    [ProtoMember(9, IsRequired = false, Name=@"StarMax", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int StarMax
    {
      get { return _StarMax; }
      set { _StarMax = value; }
    }
    [ProtoMember(10, IsRequired = false, Name=@"StarMin", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int StarMin
    {
      get { return _StarMin; }
      set { _StarMin = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBWishChest")]
  public class PBWishChest : IExtensible
  {
    /// <summary>
    /// Same in-place, append-on-read list pattern as the other wrappers.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBWishChestProperty> _PBWishChestList = new global::System.Collections.Generic.List<PBWishChestProperty>();
    [ProtoMember(1, Name=@"PBWishChestList", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<PBWishChestProperty> PBWishChestList
    {
      get { return _PBWishChestList; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Row with an int Number, an int CD and a Point string; Point is declared second but has tag 4,
  /// the last tag.
  /// </summary>
  [Serializable, ProtoContract(Name=@"PBWishTreeProperty")]
  public class PBWishTreeProperty : IExtensible
  {
    private int _ID;
    private string _Point = string.Empty;
    private int _Number;
    private int _CD;
    private IExtension extensionObject;

    /// <summary>
    /// Required, so always written; a row whose other members are 0 or empty serializes to the ID
    /// alone.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"Number", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int Number
    {
      get { return _Number; }
      set { _Number = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"CD", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int CD
    {
      get { return _CD; }
      set { _CD = value; }
    }
    /// <summary>
    /// Point is a string although it sits among int members. An empty Point is omitted on write and
    /// reads back as string.Empty from the field initializer.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"Point", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string Point
    {
      get { return _Point; }
      set { _Point = value; }
    }
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBWishTree")]
  public class PBWishTree : IExtensible
  {
    /// <summary>
    /// Rows accumulate here across repeated deserializations into the same PBWishTree, since the
    /// list is never replaced.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBWishTreeProperty> _PBWishTreeList = new global::System.Collections.Generic.List<PBWishTreeProperty>();
    [ProtoMember(1, Name=@"PBWishTreeList", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<PBWishTreeProperty> PBWishTreeList
    {
      get { return _PBWishTreeList; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
