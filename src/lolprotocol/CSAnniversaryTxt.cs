/*
 * Protobuf-net message pairing an int questid (field 1) with a text txt (field 2).
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace lolprotocol
{
  [Serializable, ProtoContract(Name=@"CSAnniversaryTxt")]
  public class CSAnniversaryTxt : IExtensible
  {
    private int _questid;
    [ProtoMember(1, IsRequired = false, Name=@"questid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int questid
    {
      get { return _questid; }
      set { _questid = value; }
    }
    /// <summary>
    /// Starts empty to match DefaultValue(""), so an empty text is not written and a missing one
    /// reads back empty; protobuf writes the string as UTF-8.
    /// </summary>
    private string _txt = "";
    [ProtoMember(2, IsRequired = false, Name=@"txt", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string txt
    {
      get { return _txt; }
      set { _txt = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
