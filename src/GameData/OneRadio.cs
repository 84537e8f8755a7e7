/*
 * A protobuf-net message with a string name (field 1) and four int fields (2 to 5). The string
 * starts as "" rather than null, so a missing name reads as empty. Ints equal to 0 are not
 * written. The field numbers must stay fixed for compatibility.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"OneRadio")]
  public class OneRadio : IExtensible
  {
    /// <summary>
    /// A non-null default lets callers use name without a null check.
    /// </summary>
    private string _name = "";
    [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _itemid;
    [ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    private int _itemnum;
    /// <summary>
    /// itemnum and money are signed varints of the TwosComplement kind, so negative values cost ten
    /// bytes each.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"itemnum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemnum
    {
      get { return _itemnum; }
      set { _itemnum = value; }
    }
    private int _money;
    [ProtoMember(4, IsRequired = false, Name=@"money", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    private int _tradetype;
    [ProtoMember(5, IsRequired = false, Name=@"tradetype", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int tradetype
    {
      get { return _tradetype; }
      set { _tradetype = value; }
    }
    /// <summary>
    /// Keeps fields not declared here so they survive a read and write.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
