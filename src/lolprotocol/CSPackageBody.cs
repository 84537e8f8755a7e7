/*
 * Protobuf-net message type that groups optional nested message slots under member numbers 1
 * through 54, each a plain property over a private backing field. The serializer finds the slots
 * through their ProtoMember attributes. On write it emits each non-null slot as a length-prefixed
 * sub-message and skips null ones. On read it fills only the slots present in the input and leaves
 * the rest null. The class never checks how many slots are set, so every non-null one goes on the
 * wire, and fields with undeclared numbers are kept in an extension object so they survive a read
 * followed by a write.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace lolprotocol
{
  /// <summary>
  /// Serializable also allows .NET runtime serialization. The ProtoContract Name only labels the
  /// message in generated schema text and has no effect on the encoded bytes, which depend on the
  /// member numbers alone.
  /// </summary>
  [Serializable, ProtoContract(Name=@"CSPackageBody")]
  public class CSPackageBody : IExtensible
  {
    /// <summary>
    /// Backing fields, one per slot, all starting null. A null field is what marks its slot as
    /// absent, both when building an outgoing body and after decoding one.
    /// </summary>
    private CSUserRegisterReq _userRegisterReq;
    /// <summary>
    /// Slots are independent: setting one leaves the others untouched. A body reused for a second
    /// message therefore still carries the slots set for the first unless they are nulled.
    /// </summary>
    private CSActorListReq _actorListReq;
    private CSSetActorInfoReq _setActorReq;
    private CSItemOpReq _itemOpReq;
    private CSEquipOpReq _equipOpReq;
    private CSSkillOpReq _skillOpReq;
    private CSHeroOpReq _heroOpReq;
    private CSBindSkillOpReq _bindskillOpReq;
    private CSEquipWearReq _equipWearReq;
    private CSSkillWearReq _skillWearReq;
    private CSPositionChangeReq _positionChangeReq;
    private CSCombatReq _combatReq;
    private CSResetReq _resetReq;
    private CSFullStarReward _fullStarReq;
    private CSAltarReq _altarReq;
    private CSSignReq _signReq;
    private CSSignOpReq _signOpReq;
    private CSHeroInheritReq _heroInheritReq;
    private CSTavernOpReq _tavernOpReq;
    private CSStarTreeOpReq _startreeOpReq;
    private CSChipRobComReq _chiprobcomOpReq;
    private CSSignMineOpReq _signmineOpReq;
    private CSChipRobReq _chiprobOpReq;
    private CSMineRobReq _minerobOpReq;
    private CSChipRobStartCombat _startcombat;
    private CSLandWarReq _landwarOpReq;
    private CSSportOpReq _sportOpReq;
    private CSSportBattleReq _sportbattleReq;
    private CSCombatFinish _combatfinishReq;
    private CSHonorShopOpReq _honorshopopReq;
    private CSShopBuyReq _shopbuyReq;
    private CSMailOpReq _mailOpReq;
    private CSChatOpReq _chatOpReq;
    private CSNewGuideReq _newguidereq;
    private CSGMCMD _gmcmd;
    private CSVIPGift _vipgiftreq;
    private CSQuestOpReq _questOpReq;
    private CSAnniversaryTxt _setAnniversaryReq;
    private CSOpenBoxReq _openboxreq;
    private CSTradeItem _tradeitem;
    private CSTradeExchange _tradeexchange;
    private CSTradeRank _traderank;
    private CSTradeFlush _tradeflush;
    private CSUpLvReq _uplvreq;
    private CSKeyCode _keycode;
    private CSCombatSync _combatsync;
    private CSUserGetSvrListReq _userSvrListReq;
    private CSWishReq _wishreq;
    private CSGMTool _gmtool;
    private CSRankListReq _ranklistreq;
    private CSDataError _dataerror;
    private CSActReq _actreq;
    private CSFunctionGuide _functionguide;
    private CSGameAddMoney _gameaddmoney;
    /// <summary>
    /// Storage for wire fields whose numbers this contract does not declare. It is created lazily
    /// through the IExtensible method at the end of the class and stays null until the serializer
    /// or a caller asks for it to be created.
    /// </summary>
    private IExtension extensionObject;

    /// <summary>
    /// Member number 1 is the slot's wire identity. Renaming the property or its Name string leaves
    /// the encoded bytes unchanged, but changing the number makes this side and any peer disagree
    /// about the slot. IsRequired=false means a missing slot is accepted on read instead of raising
    /// an error, and DefaultValue(null) records that absence equals null.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"userRegisterReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSUserRegisterReq userRegisterReq
    {
      // Returns null when the slot was never set or was absent from decoded input, so readers must
      // null-check before use.
      get { return _userRegisterReq; }
      // No validation happens here. Assigning null clears the slot so it is omitted from the next
      // serialization.
      set { _userRegisterReq = value; }
    }
    [ProtoMember(2, IsRequired = false, Name=@"actorListReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSActorListReq actorListReq
    {
      get { return _actorListReq; }
      set { _actorListReq = value; }
    }
    [ProtoMember(3, IsRequired = false, Name=@"setActorReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSSetActorInfoReq setActorReq
    {
      get { return _setActorReq; }
      set { _setActorReq = value; }
    }
    [ProtoMember(4, IsRequired = false, Name=@"itemOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSItemOpReq itemOpReq
    {
      get { return _itemOpReq; }
      set { _itemOpReq = value; }
    }
    [ProtoMember(5, IsRequired = false, Name=@"equipOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSEquipOpReq equipOpReq
    {
      get { return _equipOpReq; }
      set { _equipOpReq = value; }
    }
    [ProtoMember(6, IsRequired = false, Name=@"skillOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSSkillOpReq skillOpReq
    {
      get { return _skillOpReq; }
      set { _skillOpReq = value; }
    }
    [ProtoMember(7, IsRequired = false, Name=@"heroOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSHeroOpReq heroOpReq
    {
      get { return _heroOpReq; }
      set { _heroOpReq = value; }
    }
    [ProtoMember(8, IsRequired = false, Name=@"bindskillOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSBindSkillOpReq bindskillOpReq
    {
      get { return _bindskillOpReq; }
      set { _bindskillOpReq = value; }
    }
    [ProtoMember(9, IsRequired = false, Name=@"equipWearReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSEquipWearReq equipWearReq
    {
      get { return _equipWearReq; }
      set { _equipWearReq = value; }
    }
    [ProtoMember(10, IsRequired = false, Name=@"skillWearReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSSkillWearReq skillWearReq
    {
      get { return _skillWearReq; }
      set { _skillWearReq = value; }
    }
    [ProtoMember(11, IsRequired = false, Name=@"positionChangeReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSPositionChangeReq positionChangeReq
    {
      get { return _positionChangeReq; }
      set { _positionChangeReq = value; }
    }
    /// <summary>
    /// With DataFormat.Default a nested message is written as wire type 2, length-delimited. For
    /// member 12 the key is (12 &lt;&lt; 3) | 2 = 98, the single byte 0x62, followed by the
    /// sub-message length and then its bytes.
    /// </summary>
    [ProtoMember(12, IsRequired = false, Name=@"combatReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSCombatReq combatReq
    {
      get { return _combatReq; }
      set { _combatReq = value; }
    }
    [ProtoMember(13, IsRequired = false, Name=@"resetReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSResetReq resetReq
    {
      get { return _resetReq; }
      set { _resetReq = value; }
    }
    [ProtoMember(14, IsRequired = false, Name=@"fullStarReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSFullStarReward fullStarReq
    {
      get { return _fullStarReq; }
      set { _fullStarReq = value; }
    }
    [ProtoMember(15, IsRequired = false, Name=@"altarReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSAltarReq altarReq
    {
      get { return _altarReq; }
      set { _altarReq = value; }
    }
    /// <summary>
    /// Member 16 is the first whose key needs two varint bytes. (16 &lt;&lt; 3) | 2 = 130 exceeds
    /// 127, so it encodes as 0x82 0x01, whereas member 15 gives 122 and fits in one byte.
    /// </summary>
    [ProtoMember(16, IsRequired = false, Name=@"signReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSSignReq signReq
    {
      get { return _signReq; }
      set { _signReq = value; }
    }
    [ProtoMember(17, IsRequired = false, Name=@"signOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSSignOpReq signOpReq
    {
      get { return _signOpReq; }
      set { _signOpReq = value; }
    }
    [ProtoMember(18, IsRequired = false, Name=@"heroInheritReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSHeroInheritReq heroInheritReq
    {
      get { return _heroInheritReq; }
      set { _heroInheritReq = value; }
    }
    [ProtoMember(19, IsRequired = false, Name=@"tavernOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSTavernOpReq tavernOpReq
    {
      get { return _tavernOpReq; }
      set { _tavernOpReq = value; }
    }
    [ProtoMember(20, IsRequired = false, Name=@"startreeOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSStarTreeOpReq startreeOpReq
    {
      get { return _startreeOpReq; }
      set { _startreeOpReq = value; }
    }
    [ProtoMember(21, IsRequired = false, Name=@"chiprobcomOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSChipRobComReq chiprobcomOpReq
    {
      get { return _chiprobcomOpReq; }
      set { _chiprobcomOpReq = value; }
    }
    [ProtoMember(22, IsRequired = false, Name=@"signmineOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSSignMineOpReq signmineOpReq
    {
      get { return _signmineOpReq; }
      set { _signmineOpReq = value; }
    }
    [ProtoMember(23, IsRequired = false, Name=@"chiprobOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSChipRobReq chiprobOpReq
    {
      get { return _chiprobOpReq; }
      set { _chiprobOpReq = value; }
    }
    [ProtoMember(24, IsRequired = false, Name=@"minerobOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSMineRobReq minerobOpReq
    {
      get { return _minerobOpReq; }
      set { _minerobOpReq = value; }
    }
    [ProtoMember(25, IsRequired = false, Name=@"startcombat", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSChipRobStartCombat startcombat
    {
      get { return _startcombat; }
      set { _startcombat = value; }
    }
    [ProtoMember(26, IsRequired = false, Name=@"landwarOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSLandWarReq landwarOpReq
    {
      get { return _landwarOpReq; }
      set { _landwarOpReq = value; }
    }
    [ProtoMember(27, IsRequired = false, Name=@"sportOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSSportOpReq sportOpReq
    {
      get { return _sportOpReq; }
      set { _sportOpReq = value; }
    }
    [ProtoMember(28, IsRequired = false, Name=@"sportbattleReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSSportBattleReq sportbattleReq
    {
      get { return _sportbattleReq; }
      set { _sportbattleReq = value; }
    }
    [ProtoMember(29, IsRequired = false, Name=@"combatfinishReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSCombatFinish combatfinishReq
    {
      get { return _combatfinishReq; }
      set { _combatfinishReq = value; }
    }
    [ProtoMember(30, IsRequired = false, Name=@"honorshopopReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSHonorShopOpReq honorshopopReq
    {
      get { return _honorshopopReq; }
      set { _honorshopopReq = value; }
    }
    [ProtoMember(31, IsRequired = false, Name=@"shopbuyReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSShopBuyReq shopbuyReq
    {
      get { return _shopbuyReq; }
      set { _shopbuyReq = value; }
    }
    [ProtoMember(32, IsRequired = false, Name=@"mailOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSMailOpReq mailOpReq
    {
      get { return _mailOpReq; }
      set { _mailOpReq = value; }
    }
    [ProtoMember(33, IsRequired = false, Name=@"chatOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSChatOpReq chatOpReq
    {
      get { return _chatOpReq; }
      set { _chatOpReq = value; }
    }
    [ProtoMember(34, IsRequired = false, Name=@"newguidereq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSNewGuideReq newguidereq
    {
      get { return _newguidereq; }
      set { _newguidereq = value; }
    }
    [ProtoMember(35, IsRequired = false, Name=@"gmcmd", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSGMCMD gmcmd
    {
      get { return _gmcmd; }
      set { _gmcmd = value; }
    }
    [ProtoMember(36, IsRequired = false, Name=@"vipgiftreq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSVIPGift vipgiftreq
    {
      get { return _vipgiftreq; }
      set { _vipgiftreq = value; }
    }
    [ProtoMember(37, IsRequired = false, Name=@"questOpReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSQuestOpReq questOpReq
    {
      get { return _questOpReq; }
      set { _questOpReq = value; }
    }
    [ProtoMember(38, IsRequired = false, Name=@"setAnniversaryReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSAnniversaryTxt setAnniversaryReq
    {
      get { return _setAnniversaryReq; }
      set { _setAnniversaryReq = value; }
    }
    [ProtoMember(39, IsRequired = false, Name=@"openboxreq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSOpenBoxReq openboxreq
    {
      get { return _openboxreq; }
      set { _openboxreq = value; }
    }
    [ProtoMember(40, IsRequired = false, Name=@"tradeitem", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSTradeItem tradeitem
    {
      get { return _tradeitem; }
      set { _tradeitem = value; }
    }
    [ProtoMember(41, IsRequired = false, Name=@"tradeexchange", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSTradeExchange tradeexchange
    {
      get { return _tradeexchange; }
      set { _tradeexchange = value; }
    }
    [ProtoMember(42, IsRequired = false, Name=@"traderank", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSTradeRank traderank
    {
      get { return _traderank; }
      set { _traderank = value; }
    }
    [ProtoMember(43, IsRequired = false, Name=@"tradeflush", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSTradeFlush tradeflush
    {
      get { return _tradeflush; }
      set { _tradeflush = value; }
    }
    [ProtoMember(44, IsRequired = false, Name=@"uplvreq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSUpLvReq uplvreq
    {
      get { return _uplvreq; }
      set { _uplvreq = value; }
    }
    [ProtoMember(45, IsRequired = false, Name=@"keycode", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSKeyCode keycode
    {
      get { return _keycode; }
      set { _keycode = value; }
    }
    [ProtoMember(46, IsRequired = false, Name=@"combatsync", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSCombatSync combatsync
    {
      get { return _combatsync; }
      set { _combatsync = value; }
    }
    /// <summary>
    /// Declaration order does not affect encoding. Protobuf-net writes members in ascending number
    /// order, so the bytes for member 47 follow those of members 1 to 46 wherever the property sits
    /// in the class.
    /// </summary>
    [ProtoMember(47, IsRequired = false, Name=@"userSvrListReq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSUserGetSvrListReq userSvrListReq
    {
      get { return _userSvrListReq; }
      set { _userSvrListReq = value; }
    }
    [ProtoMember(48, IsRequired = false, Name=@"wishreq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSWishReq wishreq
    {
      get { return _wishreq; }
      set { _wishreq = value; }
    }
    [ProtoMember(49, IsRequired = false, Name=@"gmtool", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSGMTool gmtool
    {
      get { return _gmtool; }
      set { _gmtool = value; }
    }
    [ProtoMember(50, IsRequired = false, Name=@"ranklistreq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSRankListReq ranklistreq
    {
      get { return _ranklistreq; }
      set { _ranklistreq = value; }
    }
    /// <summary>
    /// If the input carries member 51 more than once, protobuf rules for embedded messages merge
    /// the occurrences into one object instead of keeping only the last one.
    /// </summary>
    [ProtoMember(51, IsRequired = false, Name=@"dataerror", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSDataError dataerror
    {
      get { return _dataerror; }
      set { _dataerror = value; }
    }
    [ProtoMember(52, IsRequired = false, Name=@"actreq", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSActReq actreq
    {
      get { return _actreq; }
      set { _actreq = value; }
    }
    [ProtoMember(53, IsRequired = false, Name=@"functionguide", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSFunctionGuide functionguide
    {
      get { return _functionguide; }
      set { _functionguide = value; }
    }
    /// <summary>
    /// Numbers run contiguously from 1 to 54. A new slot should take an unused number above 54,
    /// because reusing an assigned one would make existing encoded data decode into the wrong type.
    /// For member 54 the key is (54 &lt;&lt; 3) | 2 = 434, encoded as the two bytes 0xB2 0x03.
    /// </summary>
    [ProtoMember(54, IsRequired = false, Name=@"gameaddmoney", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CSGameAddMoney gameaddmoney
    {
      get { return _gameaddmoney; }
      set { _gameaddmoney = value; }
    }
    /// <summary>
    /// Explicit IExtensible implementation that protobuf-net calls to reach the unknown-field
    /// store. Passing the field by ref lets the helper assign a new extension object into
    /// extensionObject when createIfMissing is true and none exists yet. With false it returns the
    /// current value, which may be null.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
