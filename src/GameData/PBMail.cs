/*
 * Bundles a repeated list of PBOneMail messages in field 1 with an integer nowTime in field 2. The
 * list is filled in input order during reading, and a nowTime of zero is left out of the output
 * and reads back as zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBMail")]
  public class PBMail : IExtensible
  {
    private readonly List<PBOneMail> _mail = new List<PBOneMail>();
    [ProtoMember(1, Name=@"mail", DataFormat = DataFormat.Default)]
    public List<PBOneMail> mail
    {
      get { return _mail; }
    }
    private int _nowTime;
    [ProtoMember(2, IsRequired = false, Name=@"nowTime", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int nowTime
    {
      get { return _nowTime; }
      set { _nowTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
