/*
 * Carries two optional integers, exptype and pos, in fields 1 and 2 of a protobuf-net message.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSTavernOpReq")]
  public class CSTavernOpReq : IExtensible
  {
    private int _exptype;
    [ProtoMember(1, IsRequired = false, Name=@"exptype", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int exptype
    {
      get { return _exptype; }
      set { _exptype = value; }
    }
    private int _pos;
    /// <summary>
    /// pos 3 is written as 10 03; when both fields are 0 the encoded message is empty and decodes
    /// back to 0 and 0.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
