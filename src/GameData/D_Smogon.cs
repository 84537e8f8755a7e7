/*
 * Defines protobuf-net message contracts for six data tables, each split into a row class holding
 * one record and a container class holding a repeated list of those rows under field tag 1.
 * Deserializing a container reads every encoded row, builds a row object for it and adds it to the
 * container's list in the order the rows appear in the data. Serializing walks the same list and
 * writes each row as a length-prefixed sub-message. The classes hold no logic beyond storing
 * values. Each class also carries an extension slot, so fields with tags it does not declare are
 * kept and can be written out again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
namespace GameData
{
    /// <summary>
    /// One record of the star-tree table, with wire tags 1 to 22. The wire format depends only on
    /// these tag numbers, not on member order or C# names, so an existing tag must never be
    /// renumbered or reused for another type.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBStarTreeProperty")]
    public class PBStarTreeProperty : IExtensible
    {
        /// <summary>
        /// Has no initializer, so a new instance starts at 0, the C# default.
        /// </summary>
        private int _ID;
        /// <summary>
        /// IsRequired = true makes protobuf-net write this field even when its value is 0, so every
        /// serialized row carries an ID. The optional fields below are left out when they hold
        /// their default.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// The initializer 0 matches DefaultValue(0). Protobuf-net skips writing a value equal to
        /// DefaultValue, and a field missing on read keeps the initializer, so a 0 round-trips. If
        /// the two were changed separately, a skipped value would read back as something else.
        /// </summary>
        private int _LV = 0;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"LV", DataFormat = DataFormat.TwosComplement)]
        public int LV
        {
            get { return _LV; }
            set { _LV = value; }
        }
        /// <summary>
        /// On Fruits the attribute order differs from LV, which has no effect. Protobuf-net only
        /// reads which attributes are present.
        /// </summary>
        private int _Fruits = 0;
        [ProtoMember(3, IsRequired = false, Name = @"Fruits", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int Fruits
        {
            get { return _Fruits; }
            set { _Fruits = value; }
        }
        /// <summary>
        /// TwosComplement is plain varint encoding. Small non-negative values take one or two
        /// bytes, while any negative value is sign-extended to ten bytes. It is still decoded
        /// correctly, just larger.
        /// </summary>
        private int _AddRatio = 0;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"AddRatio", DataFormat = DataFormat.TwosComplement)]
        public int AddRatio
        {
            get { return _AddRatio; }
            set { _AddRatio = value; }
        }
        /// <summary>
        /// Same optional-int pattern as LV, under tag 5.
        /// </summary>
        private int _BaseNum = 0;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"BaseNum", DataFormat = DataFormat.TwosComplement)]
        public int BaseNum
        {
            get { return _BaseNum; }
            set { _BaseNum = value; }
        }
        /// <summary>
        /// Strings start as string.Empty, so a freshly built or deserialized row never has a null
        /// here unless a caller assigns one. DefaultValue("") means empty strings are not written.
        /// </summary>
        private string _UpTxt = string.Empty;
        [DefaultValue("")]
        [ProtoMember(6, IsRequired = false, Name = @"UpTxt", DataFormat = DataFormat.Default)]
        public string UpTxt
        {
            get { return _UpTxt; }
            set { _UpTxt = value; }
        }
        /// <summary>
        /// TaskNeed1 to TaskNeed10 occupy consecutive tags 7 to 16. A new field must take an unused
        /// tag (23 or higher for this class) so that data written earlier still reads into the same
        /// members.
        /// </summary>
        private string _TaskNeed1 = string.Empty;
        [ProtoMember(7, IsRequired = false, Name = @"TaskNeed1", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string TaskNeed1
        {
            get { return _TaskNeed1; }
            set { _TaskNeed1 = value; }
        }
        /// <summary>
        /// Each TaskNeed slot is stored and read independently. An empty slot is simply absent from
        /// the encoded bytes.
        /// </summary>
        private string _TaskNeed2 = string.Empty;
        [ProtoMember(8, IsRequired = false, Name = @"TaskNeed2", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string TaskNeed2
        {
            get { return _TaskNeed2; }
            set { _TaskNeed2 = value; }
        }
        private string _TaskNeed3 = string.Empty;
        [DefaultValue("")]
        [ProtoMember(9, IsRequired = false, Name = @"TaskNeed3", DataFormat = DataFormat.Default)]
        public string TaskNeed3
        {
            get { return _TaskNeed3; }
            set { _TaskNeed3 = value; }
        }
        private string _TaskNeed4 = string.Empty;
        [DefaultValue("")]
        [ProtoMember(10, IsRequired = false, Name = @"TaskNeed4", DataFormat = DataFormat.Default)]
        public string TaskNeed4
        {
            get { return _TaskNeed4; }
            set { _TaskNeed4 = value; }
        }
        private string _TaskNeed5 = string.Empty;
        [ProtoMember(11, IsRequired = false, Name = @"TaskNeed5", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string TaskNeed5
        {
            get { return _TaskNeed5; }
            set { _TaskNeed5 = value; }
        }
        /// <summary>
        /// DataFormat.Default on a string means UTF-8 bytes with a length prefix.
        /// </summary>
        private string _TaskNeed6 = string.Empty;
        [DefaultValue("")]
        [ProtoMember(12, IsRequired = false, Name = @"TaskNeed6", DataFormat = DataFormat.Default)]
        public string TaskNeed6
        {
            get { return _TaskNeed6; }
            set { _TaskNeed6 = value; }
        }
        private string _TaskNeed7 = string.Empty;
        [ProtoMember(13, IsRequired = false, Name = @"TaskNeed7", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string TaskNeed7
        {
            get { return _TaskNeed7; }
            set { _TaskNeed7 = value; }
        }
        private string _TaskNeed8 = string.Empty;
        [ProtoMember(14, IsRequired = false, Name = @"TaskNeed8", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string TaskNeed8
        {
            get { return _TaskNeed8; }
            set { _TaskNeed8 = value; }
        }
        private string _TaskNeed9 = string.Empty;
        [ProtoMember(15, IsRequired = false, Name = @"TaskNeed9", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string TaskNeed9
        {
            get { return _TaskNeed9; }
            set { _TaskNeed9 = value; }
        }
        /// <summary>
        /// This slot uses tag 16, the last of the TaskNeed range. The next member continues at 17.
        /// </summary>
        private string _TaskNeed10 = string.Empty;
        [DefaultValue("")]
        [ProtoMember(16, IsRequired = false, Name = @"TaskNeed10", DataFormat = DataFormat.Default)]
        public string TaskNeed10
        {
            get { return _TaskNeed10; }
            set { _TaskNeed10 = value; }
        }
        /// <summary>
        /// TimeVal is kept as text rather than a number. Any interpretation of its contents happens
        /// outside this class.
        /// </summary>
        private string _TimeVal = string.Empty;
        [ProtoMember(17, IsRequired = false, Name = @"TimeVal", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string TimeVal
        {
            get { return _TimeVal; }
            set { _TimeVal = value; }
        }
        /// <summary>
        /// PickTime and PickNum use tags 18 and 19, with the same zero-is-omitted rule as the other
        /// optional ints.
        /// </summary>
        private int _PickTime = 0;
        [DefaultValue(0)]
        [ProtoMember(18, IsRequired = false, Name = @"PickTime", DataFormat = DataFormat.TwosComplement)]
        public int PickTime
        {
            get { return _PickTime; }
            set { _PickTime = value; }
        }
        private int _PickNum = 0;
        [ProtoMember(19, IsRequired = false, Name = @"PickNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int PickNum
        {
            get { return _PickNum; }
            set { _PickNum = value; }
        }
        /// <summary>
        /// UpExp, ReachExp and TaskExp close the row with tags 20 to 22. For example, a row whose
        /// only non-zero values are ID 5 and TaskExp 300 is written as just those two fields.
        /// </summary>
        private int _UpExp = 0;
        [DefaultValue(0)]
        [ProtoMember(20, IsRequired = false, Name = @"UpExp", DataFormat = DataFormat.TwosComplement)]
        public int UpExp
        {
            get { return _UpExp; }
            set { _UpExp = value; }
        }
        private int _ReachExp = 0;
        [ProtoMember(21, IsRequired = false, Name = @"ReachExp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int ReachExp
        {
            get { return _ReachExp; }
            set { _ReachExp = value; }
        }
        private int _TaskExp = 0;
        [DefaultValue(0)]
        [ProtoMember(22, IsRequired = false, Name = @"TaskExp", DataFormat = DataFormat.TwosComplement)]
        public int TaskExp
        {
            get { return _TaskExp; }
            set { _TaskExp = value; }
        }
        /// <summary>
        /// Holds any fields read from the data whose tags this class does not declare, so they are
        /// written back on the next serialize instead of being dropped. It stays null until
        /// protobuf-net asks for it.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation, called by protobuf-net.
        /// Extensible.GetExtensionObject creates the backing object lazily through the ref argument
        /// when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container message for the star-tree table. Its only declared field is the repeated list of
    /// rows.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBStarTree")]
    public class PBStarTree : IExtensible
    {
        /// <summary>
        /// The list is readonly and exposed get-only, so protobuf-net fills this same instance by
        /// adding to it. Deserializing into an object that already holds rows appends to them
        /// rather than replacing them. Duplicate IDs are not checked.
        /// </summary>
        private readonly List<GameData.PBStarTreeProperty> _StarTreeList = new List<GameData.PBStarTreeProperty>();
        /// <summary>
        /// A repeated field has no IsRequired or DefaultValue. An empty list writes nothing, and an
        /// absent field leaves the list empty, never null.
        /// </summary>
        [ProtoMember(1, Name = @"StarTreeList", DataFormat = DataFormat.Default)]
        public List<GameData.PBStarTreeProperty> StarTreeList
        {
            get { return _StarTreeList; }
        }
    /// <summary>
    /// Same lazily created extension slot as in the row classes, keeping unknown container-level
    /// fields.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One record of the time-tavern table. ID is tag 1, followed by five optional ints under tags
    /// 2 to 6.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBTimeTavernProperty")]
    public class PBTimeTavernProperty : IExtensible
    {
        private int _ID;
        /// <summary>
        /// Required, so the ID is written even when 0, as in the other row classes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Decide1 to Decide3 use tags 2 to 4. Each is omitted when 0 and reads back as 0 when
        /// absent.
        /// </summary>
        private int _Decide1 = 0;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"Decide1", DataFormat = DataFormat.TwosComplement)]
        public int Decide1
        {
            get { return _Decide1; }
            set { _Decide1 = value; }
        }
        private int _Decide2 = 0;
        [ProtoMember(3, IsRequired = false, Name = @"Decide2", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int Decide2
        {
            get { return _Decide2; }
            set { _Decide2 = value; }
        }
        private int _Decide3 = 0;
        [ProtoMember(4, IsRequired = false, Name = @"Decide3", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int Decide3
        {
            get { return _Decide3; }
            set { _Decide3 = value; }
        }
        /// <summary>
        /// Time1 and Time2 are plain ints under tags 5 and 6. Negative values are legal on the wire
        /// but cost ten bytes each.
        /// </summary>
        private int _Time1 = 0;
        [DefaultValue(0)]
        [ProtoMember(5, IsRequired = false, Name = @"Time1", DataFormat = DataFormat.TwosComplement)]
        public int Time1
        {
            get { return _Time1; }
            set { _Time1 = value; }
        }
        private int _Time2 = 0;
        [ProtoMember(6, IsRequired = false, Name = @"Time2", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int Time2
        {
            get { return _Time2; }
            set { _Time2 = value; }
        }
        /// <summary>
        /// Keeps unknown fields of a time-tavern row for re-serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for time-tavern rows, with the list under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBTimeTavern")]
    public class PBTimeTavern : IExtensible
    {
        /// <summary>
        /// Get-only, readonly list filled in place by protobuf-net, so rows accumulate if the same
        /// instance is deserialized into twice.
        /// </summary>
        private readonly List<GameData.PBTimeTavernProperty> _TimeTavernList = new List<GameData.PBTimeTavernProperty>();
        [ProtoMember(1, Name = @"TimeTavernList", DataFormat = DataFormat.Default)]
        public List<GameData.PBTimeTavernProperty> TimeTavernList
        {
            get { return _TimeTavernList; }
        }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One record of the time-reward table, made of four ints with tags 1 to 4.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBTimeRewardProperty")]
    public class PBTimeRewardProperty : IExtensible
    {
        private int _ID;
        /// <summary>
        /// Required ID, always present in the serialized row.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Goods, Num and Price are optional. A row whose three values are all 0 serializes to its
        /// ID alone.
        /// </summary>
        private int _Goods = 0;
        [DefaultValue(0)]
        [ProtoMember(2, IsRequired = false, Name = @"Goods", DataFormat = DataFormat.TwosComplement)]
        public int Goods
        {
            get { return _Goods; }
            set { _Goods = value; }
        }
        private int _Num = 0;
        [ProtoMember(3, IsRequired = false, Name = @"Num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        private int _Price = 0;
        [DefaultValue(0)]
        [ProtoMember(4, IsRequired = false, Name = @"Price", DataFormat = DataFormat.TwosComplement)]
        public int Price
        {
            get { return _Price; }
            set { _Price = value; }
        }
        /// <summary>
        /// Unknown-field store for a reward row.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for time-reward rows.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBTimeReward")]
    public class PBTimeReward : IExtensible
    {
        /// <summary>
        /// Rows appear in the list in the order they were encoded.
        /// </summary>
        private readonly List<GameData.PBTimeRewardProperty> _TimeRewardList = new List<GameData.PBTimeRewardProperty>();
        [ProtoMember(1, Name = @"TimeRewardList", DataFormat = DataFormat.Default)]
        public List<GameData.PBTimeRewardProperty> TimeRewardList
        {
            get { return _TimeRewardList; }
        }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One record of the refresh-mine table. ID is followed by five optional strings under tags 2
    /// to 6.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBRefreshMineProperty")]
    public class PBRefreshMineProperty : IExtensible
    {
        private int _ID;
        /// <summary>
        /// Required, so even an ID of 0 is written.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// SignmineArr1 to SignmineArr4 are separate string fields under tags 2 to 5. Each starts
        /// empty, and an empty value is not written.
        /// </summary>
        private string _SignmineArr1 = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"SignmineArr1", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string SignmineArr1
        {
            get { return _SignmineArr1; }
            set { _SignmineArr1 = value; }
        }
        private string _SignmineArr2 = string.Empty;
        [ProtoMember(3, IsRequired = false, Name = @"SignmineArr2", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string SignmineArr2
        {
            get { return _SignmineArr2; }
            set { _SignmineArr2 = value; }
        }
        private string _SignmineArr3 = string.Empty;
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"SignmineArr3", DataFormat = DataFormat.Default)]
        public string SignmineArr3
        {
            get { return _SignmineArr3; }
            set { _SignmineArr3 = value; }
        }
        private string _SignmineArr4 = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"SignmineArr4", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string SignmineArr4
        {
            get { return _SignmineArr4; }
            set { _SignmineArr4 = value; }
        }
        /// <summary>
        /// RefreshPro is also kept as raw text under tag 6. This class does no parsing of it.
        /// </summary>
        private string _RefreshPro = string.Empty;
        [ProtoMember(6, IsRequired = false, Name = @"RefreshPro", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string RefreshPro
        {
            get { return _RefreshPro; }
            set { _RefreshPro = value; }
        }
        /// <summary>
        /// Keeps unknown fields of a refresh-mine row.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for refresh-mine rows.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBRefreshMine")]
    public class PBRefreshMine : IExtensible
    {
        /// <summary>
        /// Filled by adding to this existing instance. Callers can read and modify it but cannot
        /// swap in another list.
        /// </summary>
        private readonly List<GameData.PBRefreshMineProperty> _RefreshMineList = new List<GameData.PBRefreshMineProperty>();
        [ProtoMember(1, Name = @"RefreshMineList", DataFormat = DataFormat.Default)]
        public List<GameData.PBRefreshMineProperty> RefreshMineList
        {
            get { return _RefreshMineList; }
        }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One record of the signmine table. A Name string sits among optional ints, with tags 1 to 7.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBSignmineProperty")]
    public class PBSignmineProperty : IExtensible
    {
        private int _ID;
        /// <summary>
        /// Required ID, present in every encoded row.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Starts as string.Empty, and an empty name is omitted on write.
        /// </summary>
        private string _Name = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Quality, Icon, ItemID, ItemNum and PickTime are optional ints under tags 3 to 7. Each
        /// reads back as 0 when absent.
        /// </summary>
        private int _Quality = 0;
        [ProtoMember(3, IsRequired = false, Name = @"Quality", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }
        private int _Icon = 0;
        [ProtoMember(4, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private int _ItemID = 0;
        [ProtoMember(5, IsRequired = false, Name = @"ItemID", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int ItemID
        {
            get { return _ItemID; }
            set { _ItemID = value; }
        }
        private int _ItemNum = 0;
        [DefaultValue(0)]
        [ProtoMember(6, IsRequired = false, Name = @"ItemNum", DataFormat = DataFormat.TwosComplement)]
        public int ItemNum
        {
            get { return _ItemNum; }
            set { _ItemNum = value; }
        }
        private int _PickTime = 0;
        [ProtoMember(7, IsRequired = false, Name = @"PickTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int PickTime
        {
            get { return _PickTime; }
            set { _PickTime = value; }
        }
        /// <summary>
        /// Keeps unknown fields of a signmine row.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for signmine rows.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBSignmine")]
    public class PBSignmine : IExtensible
    {
        /// <summary>
        /// The same get-only list pattern as the other containers, so appending on repeated
        /// deserialization applies here too.
        /// </summary>
        private readonly List<GameData.PBSignmineProperty> _SignmineList = new List<GameData.PBSignmineProperty>();
        [ProtoMember(1, Name = @"SignmineList", DataFormat = DataFormat.Default)]
        public List<GameData.PBSignmineProperty> SignmineList
        {
            get { return _SignmineList; }
        }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One record of the robot table. The ID is followed by seven strings and one int, with tags 1
    /// to 9.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBRobotProperty")]
    public class PBRobotProperty : IExtensible
    {
        private int _ID;
        /// <summary>
        /// Required ID, written even when 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Front, Centre and After are independent text fields under tags 2 to 4. Each is empty by
        /// default and omitted when empty.
        /// </summary>
        private string _Front = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"Front", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Front
        {
            get { return _Front; }
            set { _Front = value; }
        }
        private string _Centre = string.Empty;
        [ProtoMember(3, IsRequired = false, Name = @"Centre", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Centre
        {
            get { return _Centre; }
            set { _Centre = value; }
        }
        private string _After = string.Empty;
        [ProtoMember(4, IsRequired = false, Name = @"After", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string After
        {
            get { return _After; }
            set { _After = value; }
        }
        /// <summary>
        /// Formation is stored as text under tag 5. This class gives it no structure.
        /// </summary>
        private string _Formation = string.Empty;
        [ProtoMember(5, IsRequired = false, Name = @"Formation", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Formation
        {
            get { return _Formation; }
            set { _Formation = value; }
        }
        /// <summary>
        /// Name1 and Name2 use tags 6 and 7, with the same empty-is-omitted rule.
        /// </summary>
        private string _Name1 = string.Empty;
        [ProtoMember(6, IsRequired = false, Name = @"Name1", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Name1
        {
            get { return _Name1; }
            set { _Name1 = value; }
        }
        private string _Name2 = string.Empty;
        [DefaultValue("")]
        [ProtoMember(7, IsRequired = false, Name = @"Name2", DataFormat = DataFormat.Default)]
        public string Name2
        {
            get { return _Name2; }
            set { _Name2 = value; }
        }
        /// <summary>
        /// Map is a string under tag 8, not an int like the identifiers in the other tables.
        /// </summary>
        private string _Map = string.Empty;
        [ProtoMember(8, IsRequired = false, Name = @"Map", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string Map
        {
            get { return _Map; }
            set { _Map = value; }
        }
        /// <summary>
        /// LimitTime is the only int after the ID in this row. It is tag 9, omitted when 0.
        /// </summary>
        private int _LimitTime = 0;
        [DefaultValue(0)]
        [ProtoMember(9, IsRequired = false, Name = @"LimitTime", DataFormat = DataFormat.TwosComplement)]
        public int LimitTime
        {
            get { return _LimitTime; }
            set { _LimitTime = value; }
        }
        /// <summary>
        /// Keeps unknown fields of a robot row.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for robot rows.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBRobot")]
    public class PBRobot : IExtensible
    {
        /// <summary>
        /// Readonly list added to by protobuf-net during deserialization, never replaced.
        /// </summary>
        private readonly List<GameData.PBRobotProperty> _RobotList = new List<GameData.PBRobotProperty>();
        [ProtoMember(1, Name = @"RobotList", DataFormat = DataFormat.Default)]
        public List<GameData.PBRobotProperty> RobotList
        {
            get { return _RobotList; }
        }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One record of the activity table: ID, Name, Icon and Num under tags 1 to 4.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBActivityProperty")]
    public class PBActivityProperty : IExtensible
    {
        private int _ID;
        /// <summary>
        /// Required, so the ID is always written.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// Empty by default, and not written when empty.
        /// </summary>
        private string _Name = string.Empty;
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Icon and Num are optional ints, 0 when absent from the data.
        /// </summary>
        private int _Icon = 0;
        [ProtoMember(3, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private int _Num = 0;
        [ProtoMember(4, IsRequired = false, Name = @"Num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        /// <summary>
        /// Keeps unknown fields of an activity row.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Container for activity rows, the last of the six table containers.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBActivity")]
    public class PBActivity : IExtensible
    {
        /// <summary>
        /// Like the other containers, the list is never null. It starts empty and only grows
        /// through deserialization or caller edits.
        /// </summary>
        private readonly List<GameData.PBActivityProperty> _ActivityList = new List<GameData.PBActivityProperty>();
        [ProtoMember(1, Name = @"ActivityList", DataFormat = DataFormat.Default)]
        public List<GameData.PBActivityProperty> ActivityList
        {
            get { return _ActivityList; }
        }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
