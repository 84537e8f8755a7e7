/*
 * Message of three ints, id, itemid and planx, at tags 1 to 3. Each is varint-encoded in two's
 * complement and skipped when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCHonorShopOp")]
  public class SCHonorShopOp : IExtensible
  {
    private int _id;
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _itemid;
    [ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemid
    {
      get { return _itemid; }
      set { _itemid = value; }
    }
    /// <summary>
    /// Negative values are legal here but take ten bytes because of the two's-complement varint
    /// format. Tags 1 to 3 must stay fixed for the peer to decode them.
    /// </summary>
    private int _planx;
    [ProtoMember(3, IsRequired = false, Name=@"planx", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int planx
    {
      get { return _planx; }
      set { _planx = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
