/*
 * Defines the protobuf-net message contracts for a list of hero records. PBHeroListStruct holds
 * one record: sixty-two scalar fields (forty-one ints and twenty-one floats) and a repeated
 * giftskill list of PBUserSkillList sub-messages. PBHeroInfoList wraps any number of those records
 * under tag 1. Data moves only through serialization: a protobuf-net serializer reads tagged wire
 * fields into these properties or writes them out, and nothing here computes or checks a value.
 * Wire compatibility depends on the tag numbers, not on the property names.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
namespace GameData
{
	/// <summary>
	/// One hero record. Every scalar follows one pattern: a private backing field starting at zero,
	/// a plain get/set property, a ProtoMember tag and a DefaultValue of zero. Because of that
	/// pattern, protobuf-net leaves a field out of the output whenever it equals zero, and a reader
	/// that finds no such field leaves the property at zero. After a round trip, a stored zero and
	/// an absent field cannot be told apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBHeroListStruct")]
	public class PBHeroListStruct : global::ProtoBuf.IExtensible
	{
		private int _itemid = default(int);
		/// <summary>
		/// TwosComplement writes the int as a plain varint. Small non-negative values are short:
		/// 300 needs two bytes after a one-byte key. A negative int is sign-extended to 64 bits and
		/// always takes ten bytes. The same encoding applies to every int member below.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}
		private int _isheroBattled = default(int);
		/// <summary>
		/// Declared as an int, so any value, not only 0 and 1, is carried across unchanged. Only
		/// zero is omitted from the output.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"isheroBattled", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isheroBattled
		{
			get { return _isheroBattled; }
			set { _isheroBattled = value; }
		}
		private int _heroStarGrade = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"heroStarGrade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroStarGrade
		{
			get { return _heroStarGrade; }
			set { _heroStarGrade = value; }
		}
		private int _id = default(int);
		/// <summary>
		/// itemid (tag 1) and id (tag 4) are separate fields, and nothing in this type links or
		/// checks them against each other.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _equip1 = default(int);
		/// <summary>
		/// equip1 to equip6 occupy consecutive tags 5 to 10 as independent scalars rather than one
		/// repeated field. Each slot is read and written through its own property, and a zero in
		/// any slot is simply not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"equip1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equip1
		{
			get { return _equip1; }
			set { _equip1 = value; }
		}
		private int _equip2 = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"equip2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equip2
		{
			get { return _equip2; }
			set { _equip2 = value; }
		}
		private int _equip3 = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"equip3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equip3
		{
			get { return _equip3; }
			set { _equip3 = value; }
		}
		private int _equip4 = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"equip4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equip4
		{
			get { return _equip4; }
			set { _equip4 = value; }
		}
		private int _equip5 = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"equip5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equip5
		{
			get { return _equip5; }
			set { _equip5 = value; }
		}
		private int _equip6 = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"equip6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int equip6
		{
			get { return _equip6; }
			set { _equip6 = value; }
		}
		private int _skill1 = default(int);
		/// <summary>
		/// skill1 to skill4 take tags 11 to 14 as separate scalars. Tags up to 15 fit in a one-byte
		/// field key, which is why these stay cheap.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"skill1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skill1
		{
			get { return _skill1; }
			set { _skill1 = value; }
		}
		private int _skill2 = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"skill2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skill2
		{
			get { return _skill2; }
			set { _skill2 = value; }
		}
		private int _skill3 = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"skill3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skill3
		{
			get { return _skill3; }
			set { _skill3 = value; }
		}
		private int _skill4 = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"skill4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skill4
		{
			get { return _skill4; }
			set { _skill4 = value; }
		}
		private int _lv = default(int);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private int _exp = default(int);
		/// <summary>
		/// From tag 16 onward, the field key (tag shifted left by three, combined with the wire
		/// type) is at least 16 &lt;&lt; 3 = 128. That no longer fits in one varint byte, so each
		/// field from here on costs one more byte on the wire than tags 1 to 15.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private int _starexp = default(int);
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"starexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int starexp
		{
			get { return _starexp; }
			set { _starexp = value; }
		}
		private int _currentBattleValue = default(int);
		/// <summary>
		/// Every value in this record is stored exactly as received. No property recomputes
		/// another, so this value does not follow changes to the other fields unless the caller
		/// sets it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"currentBattleValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int currentBattleValue
		{
			get { return _currentBattleValue; }
			set { _currentBattleValue = value; }
		}
		private int _grade = default(int);
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"grade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int grade
		{
			get { return _grade; }
			set { _grade = value; }
		}
		/// <summary>
		/// Repeated tag 20, with each PBUserSkillList written as its own length-delimited entry in
		/// list order. The field is readonly and exposed without a setter, so protobuf-net adds
		/// decoded items into this same list instance. Reading into an object whose list already
		/// holds items appends to them rather than replacing them. An empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GameData.PBUserSkillList> _giftskill = new global::System.Collections.Generic.List<GameData.PBUserSkillList>();
		[global::ProtoBuf.ProtoMember(20, Name = @"giftskill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GameData.PBUserSkillList> giftskill
		{
			// Callers change the contents through this reference. With no setter, the list can be
			// cleared or filled but never swapped out or set to null.
			get { return _giftskill; }
		}

		private int _core1 = default(int);
		/// <summary>
		/// core1 to core4 (tags 21 to 24) and belong1 to belong4 (tags 25 to 28) are further
		/// independent int slots. Each is omitted when zero, like the scalars above.
		/// </summary>
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"core1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int core1
		{
			get { return _core1; }
			set { _core1 = value; }
		}
		private int _core2 = default(int);
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"core2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int core2
		{
			get { return _core2; }
			set { _core2 = value; }
		}
		private int _core3 = default(int);
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"core3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int core3
		{
			get { return _core3; }
			set { _core3 = value; }
		}
		private int _core4 = default(int);
		[global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"core4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int core4
		{
			get { return _core4; }
			set { _core4 = value; }
		}
		private int _belong1 = default(int);
		[global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"belong1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int belong1
		{
			get { return _belong1; }
			set { _belong1 = value; }
		}
		private int _belong2 = default(int);
		[global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"belong2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int belong2
		{
			get { return _belong2; }
			set { _belong2 = value; }
		}
		private int _belong3 = default(int);
		[global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"belong3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int belong3
		{
			get { return _belong3; }
			set { _belong3 = value; }
		}
		private int _belong4 = default(int);
		[global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"belong4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int belong4
		{
			get { return _belong4; }
			set { _belong4 = value; }
		}
		private int _herolifeValue = default(int);
		/// <summary>
		/// Tags 29 to 33 are ints, while tag 34 just below is a float. A value placed here is
		/// truncated to a whole number by whatever code assigns it, since the property accepts only
		/// int.
		/// </summary>
		[global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"herolifeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int herolifeValue
		{
			get { return _herolifeValue; }
			set { _herolifeValue = value; }
		}
		private int _heroPhyAck = default(int);
		[global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"heroPhyAck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroPhyAck
		{
			get { return _heroPhyAck; }
			set { _heroPhyAck = value; }
		}
		private int _heroMagAck = default(int);
		[global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"heroMagAck", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroMagAck
		{
			get { return _heroMagAck; }
			set { _heroMagAck = value; }
		}
		private int _heroPhyDee = default(int);
		[global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"heroPhyDee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroPhyDee
		{
			get { return _heroPhyDee; }
			set { _heroPhyDee = value; }
		}
		private int _heroMagDee = default(int);
		[global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"heroMagDee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroMagDee
		{
			get { return _heroMagDee; }
			set { _heroMagDee = value; }
		}
		private float _heroAckSpeed = default(float);
		/// <summary>
		/// FixedSize gives floats the 32-bit wire type. Each non-zero value always costs four bytes
		/// plus its key, whatever its magnitude, and keeps its exact bit pattern. Only a value
		/// equal to 0.0f is skipped by the DefaultValue check.
		/// </summary>
		[global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = @"heroAckSpeed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroAckSpeed
		{
			get { return _heroAckSpeed; }
			set { _heroAckSpeed = value; }
		}
		private int _heroCaptain = default(int);
		/// <summary>
		/// An int field placed between float fields. The wire type follows each member's own
		/// declared type and DataFormat, not the order of declaration.
		/// </summary>
		[global::ProtoBuf.ProtoMember(35, IsRequired = false, Name = @"heroCaptain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroCaptain
		{
			get { return _heroCaptain; }
			set { _heroCaptain = value; }
		}
		private int _needExp = default(int);
		/// <summary>
		/// Tags jump from 35 to 37, and no member declares 36. A field 36 in incoming data is
		/// therefore not mapped to any property; protobuf-net keeps it in the extension object
		/// instead. Giving 36 to a new member would change how such data is read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"needExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int needExp
		{
			get { return _needExp; }
			set { _needExp = value; }
		}
		private int _signlv = default(int);
		[global::ProtoBuf.ProtoMember(38, IsRequired = false, Name = @"signlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int signlv
		{
			get { return _signlv; }
			set { _signlv = value; }
		}
		private int _sign1 = default(int);
		/// <summary>
		/// sign1 to sign6 use tags 39 to 44 as six separate int slots, alongside signlv at tag 38.
		/// </summary>
		[global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = @"sign1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sign1
		{
			get { return _sign1; }
			set { _sign1 = value; }
		}
		private int _sign2 = default(int);
		[global::ProtoBuf.ProtoMember(40, IsRequired = false, Name = @"sign2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sign2
		{
			get { return _sign2; }
			set { _sign2 = value; }
		}
		private int _sign3 = default(int);
		[global::ProtoBuf.ProtoMember(41, IsRequired = false, Name = @"sign3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sign3
		{
			get { return _sign3; }
			set { _sign3 = value; }
		}
		private int _sign4 = default(int);
		[global::ProtoBuf.ProtoMember(42, IsRequired = false, Name = @"sign4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sign4
		{
			get { return _sign4; }
			set { _sign4 = value; }
		}
		private int _sign5 = default(int);
		[global::ProtoBuf.ProtoMember(43, IsRequired = false, Name = @"sign5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sign5
		{
			get { return _sign5; }
			set { _sign5 = value; }
		}
		private int _sign6 = default(int);
		[global::ProtoBuf.ProtoMember(44, IsRequired = false, Name = @"sign6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sign6
		{
			get { return _sign6; }
			set { _sign6 = value; }
		}
		private float _herolifeRecover = default(float);
		/// <summary>
		/// Tags 45 to 64 are all floats with FixedSize encoding. Each non-zero value takes four
		/// data bytes plus a two-byte key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(45, IsRequired = false, Name = @"herolifeRecover", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float herolifeRecover
		{
			get { return _herolifeRecover; }
			set { _herolifeRecover = value; }
		}
		private float _heroPhypie = default(float);
		[global::ProtoBuf.ProtoMember(46, IsRequired = false, Name = @"heroPhypie", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroPhypie
		{
			get { return _heroPhypie; }
			set { _heroPhypie = value; }
		}
		private float _heroMagpie = default(float);
		[global::ProtoBuf.ProtoMember(47, IsRequired = false, Name = @"heroMagpie", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroMagpie
		{
			get { return _heroMagpie; }
			set { _heroMagpie = value; }
		}
		private float _heroHpSteal = default(float);
		[global::ProtoBuf.ProtoMember(48, IsRequired = false, Name = @"heroHpSteal", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroHpSteal
		{
			get { return _heroHpSteal; }
			set { _heroHpSteal = value; }
		}
		private float _heroHpAbsorb = default(float);
		[global::ProtoBuf.ProtoMember(49, IsRequired = false, Name = @"heroHpAbsorb", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroHpAbsorb
		{
			get { return _heroHpAbsorb; }
			set { _heroHpAbsorb = value; }
		}
		private float _heroCrit = default(float);
		[global::ProtoBuf.ProtoMember(50, IsRequired = false, Name = @"heroCrit", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroCrit
		{
			get { return _heroCrit; }
			set { _heroCrit = value; }
		}
		private float _heroUng = default(float);
		[global::ProtoBuf.ProtoMember(51, IsRequired = false, Name = @"heroUng", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroUng
		{
			get { return _heroUng; }
			set { _heroUng = value; }
		}
		private float _heroHimt = default(float);
		[global::ProtoBuf.ProtoMember(52, IsRequired = false, Name = @"heroHimt", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroHimt
		{
			get { return _heroHimt; }
			set { _heroHimt = value; }
		}
		private float _heroDodge = default(float);
		[global::ProtoBuf.ProtoMember(53, IsRequired = false, Name = @"heroDodge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroDodge
		{
			get { return _heroDodge; }
			set { _heroDodge = value; }
		}
		private float _heroExtraMag = default(float);
		[global::ProtoBuf.ProtoMember(54, IsRequired = false, Name = @"heroExtraMag", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroExtraMag
		{
			get { return _heroExtraMag; }
			set { _heroExtraMag = value; }
		}
		private float _heroExtraReal = default(float);
		[global::ProtoBuf.ProtoMember(55, IsRequired = false, Name = @"heroExtraReal", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroExtraReal
		{
			get { return _heroExtraReal; }
			set { _heroExtraReal = value; }
		}
		private float _heroStartSheild = default(float);
		[global::ProtoBuf.ProtoMember(56, IsRequired = false, Name = @"heroStartSheild", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroStartSheild
		{
			get { return _heroStartSheild; }
			set { _heroStartSheild = value; }
		}
		private float _heroAgainLife = default(float);
		[global::ProtoBuf.ProtoMember(57, IsRequired = false, Name = @"heroAgainLife", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroAgainLife
		{
			get { return _heroAgainLife; }
			set { _heroAgainLife = value; }
		}
		private float _heroPhyImmune = default(float);
		[global::ProtoBuf.ProtoMember(58, IsRequired = false, Name = @"heroPhyImmune", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroPhyImmune
		{
			get { return _heroPhyImmune; }
			set { _heroPhyImmune = value; }
		}
		private float _heroMagImmune = default(float);
		[global::ProtoBuf.ProtoMember(59, IsRequired = false, Name = @"heroMagImmune", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroMagImmune
		{
			get { return _heroMagImmune; }
			set { _heroMagImmune = value; }
		}
		private float _heroLongResist = default(float);
		[global::ProtoBuf.ProtoMember(60, IsRequired = false, Name = @"heroLongResist", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroLongResist
		{
			get { return _heroLongResist; }
			set { _heroLongResist = value; }
		}
		private float _heroPhyResist = default(float);
		[global::ProtoBuf.ProtoMember(61, IsRequired = false, Name = @"heroPhyResist", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroPhyResist
		{
			get { return _heroPhyResist; }
			set { _heroPhyResist = value; }
		}
		private float _heroMagResist = default(float);
		[global::ProtoBuf.ProtoMember(62, IsRequired = false, Name = @"heroMagResist", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroMagResist
		{
			get { return _heroMagResist; }
			set { _heroMagResist = value; }
		}
		private float _heroPhyHurt = default(float);
		[global::ProtoBuf.ProtoMember(63, IsRequired = false, Name = @"heroPhyHurt", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroPhyHurt
		{
			get { return _heroPhyHurt; }
			set { _heroPhyHurt = value; }
		}
		private float _heroMagHurt = default(float);
		[global::ProtoBuf.ProtoMember(64, IsRequired = false, Name = @"heroMagHurt", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float heroMagHurt
		{
			get { return _heroMagHurt; }
			set { _heroMagHurt = value; }
		}

		/// <summary>
		/// Storage for fields whose tags this contract does not declare. It stays null until
		/// protobuf-net asks for it with createIfMissing set, so an instance that never meets an
		/// unknown field allocates nothing here.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible implementation, reachable only through the interface.
		/// Extensible.GetExtensionObject creates the storage on the ref field when createIfMissing
		/// is true and otherwise returns whatever is already there. Unknown fields kept this way
		/// are written back out when the object is serialized again.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	/// <summary>
	/// Top-level container in which tag 1 repeats once per hero record, in list order. An empty
	/// payload deserializes to an instance whose HeroListInfo is empty, not null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBHeroInfoList")]
	public class PBHeroInfoList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and getter-only like giftskill, so decoded records are appended to this one
		/// list. Deserializing twice into the same instance accumulates records from both reads.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GameData.PBHeroListStruct> _HeroListInfo = new global::System.Collections.Generic.List<GameData.PBHeroListStruct>();
		[global::ProtoBuf.ProtoMember(1, Name = @"HeroListInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<GameData.PBHeroListStruct> HeroListInfo
		{
			get { return _HeroListInfo; }
		}

		/// <summary>
		/// Holds unknown fields for the container itself, apart from those kept inside each hero
		/// record.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
