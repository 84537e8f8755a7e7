/*
 * Defines SCHonorShopList, a repeated list of OneHonorItem messages, each holding three ints: id,
 * times and cd. Items are encoded as nested messages under tag 1 and appended to honoritem on
 * decode in the order they arrive. Within an item, any int equal to 0 is omitted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"OneHonorItem")]
  public class OneHonorItem : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _times;
    [ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    /// <summary>
    /// Tag 3 of OneHonorItem. A value of 0 is never written, so receivers cannot tell an explicit 0
    /// from a sender that lacks the field.
    /// </summary>
    private int _cd;
    [ProtoMember(3, IsRequired = false, Name=@"cd", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int cd
    {
      get { return _cd; }
      set { _cd = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"SCHonorShopList")]
  public class SCHonorShopList : IExtensible
  {
    private readonly List<OneHonorItem> _honoritem = new List<OneHonorItem>();
    [ProtoMember(1, Name=@"honoritem", DataFormat = DataFormat.Default)]
    public List<OneHonorItem> honoritem
    {
      get { return _honoritem; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
