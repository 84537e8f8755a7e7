/*
 * Defines a reward table: PBReward holds RewardList, a repeated list of PBRewardProperty rows.
 * Each row carries an ID and four integers named Diamond1, Diamond2, AddScore and ScoreLen. Every
 * field is an optional varint, so zeros are left out and read back as zero, and rows keep their
 * input order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace GameData
{
  [Serializable, ProtoContract(Name=@"PBRewardProperty")]
  public class PBRewardProperty : IExtensible
  {
    private int _ID;
    /// <summary>
    /// ID is not checked for uniqueness, so two rows with the same ID both stay in RewardList and
    /// any lookup has to choose between them.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    private int _Diamond1;
    [ProtoMember(2, IsRequired = false, Name=@"Diamond1", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Diamond1
    {
      get { return _Diamond1; }
      set { _Diamond1 = value; }
    }
    private int _Diamond2;
    [ProtoMember(3, IsRequired = false, Name=@"Diamond2", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Diamond2
    {
      get { return _Diamond2; }
      set { _Diamond2 = value; }
    }
    private int _AddScore;
    [ProtoMember(4, IsRequired = false, Name=@"AddScore", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int AddScore
    {
      get { return _AddScore; }
      set { _AddScore = value; }
    }
    private int _ScoreLen;
    /// <summary>
    /// ScoreLen is the last field, number 5. A new column must take number 6 or higher so that
    /// older data still decodes into these same properties.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name=@"ScoreLen", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ScoreLen
    {
      get { return _ScoreLen; }
      set { _ScoreLen = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name=@"PBReward")]
  public class PBReward : IExtensible
  {
    private readonly List<PBRewardProperty> _RewardList = new List<PBRewardProperty>();
    [ProtoMember(1, Name=@"RewardList", DataFormat = DataFormat.Default)]
    public List<PBRewardProperty> RewardList
    {
      get { return _RewardList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
