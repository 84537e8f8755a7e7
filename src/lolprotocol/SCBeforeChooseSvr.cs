/*
 * Message with an accountid string, an isbind int and one nested OneSvr at tag 3. The string and
 * int fields are skipped on encode while they hold their defaults.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"SCBeforeChooseSvr")]
  public class SCBeforeChooseSvr : IExtensible
  {
    private string _accountid = "";
    [ProtoMember(1, IsRequired = false, Name=@"accountid", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string accountid
    {
      get { return _accountid; }
      set { _accountid = value; }
    }
    private int _isbind;
    [ProtoMember(2, IsRequired = false, Name=@"isbind", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int isbind
    {
      get { return _isbind; }
      set { _isbind = value; }
    }
    /// <summary>
    /// Null unless field 3 is present on the wire. DefaultValue(null) means a null svr is simply
    /// not written, so readers must check for null before using it.
    /// </summary>
    private OneSvr _svr;
    [ProtoMember(3, IsRequired = false, Name=@"svr", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public OneSvr svr
    {
      get { return _svr; }
      set { _svr = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
