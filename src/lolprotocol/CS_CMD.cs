/*
 * Gives each client-server command code a fixed integer, so that protobuf-net can write it to the
 * wire and read it back as a number. Every member has a ProtoEnum attribute whose Value equals its
 * C# value and whose Name equals its identifier, so the schema name, the C# name and the wire
 * number all agree. The numbers sit in runs with unused gaps between them, from 9990 up to 10520,
 * plus a separate run from 20000 to 20010 for the GM entries. The wire carries only the number, so
 * the numbers must stay stable. A member can be renamed without changing what is sent, but
 * changing a Value changes what older peers read.
 */
namespace lolprotocol
{
	
	/// <summary>
	/// The contract name is what protobuf-net uses for this enum when it describes the type in a
	/// schema, and it matches the C# name. The underlying type is int, and every value from 9990 to
	/// 20010 fits in it. No member has the value 0, so default(CS_CMD), which is what an unassigned
	/// field of this type holds in C#, matches no named member.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CS_CMD")]
	public enum CS_CMD
	{
			
		/// <summary>
		/// The four ACCOUNT entries use 9990 to 9993, below the 10000 run. A protobuf varint holds
		/// seven bits per byte, so any value from 128 to 16383 takes two bytes. For example, 9990
		/// is encoded as two bytes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACCOUNT_LOGIN_REQ", Value=9990)]
		CS_REQ_CMD_ACCOUNT_LOGIN_REQ = 9990,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACCOUNT_BIND_REQ", Value=9991)]
		CS_REQ_CMD_ACCOUNT_BIND_REQ = 9991,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACCOUNT_REGISTER_REQ", Value=9992)]
		CS_REQ_CMD_ACCOUNT_REGISTER_REQ = 9992,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACCOUNT_REG_REQ", Value=9993)]
		CS_REQ_CMD_ACCOUNT_REG_REQ = 9993,
			
		/// <summary>
		/// 9994 to 9997 are unused. CHOSE_SVR and BEFORE_CHOSE_SVR take 9998 and 9999, the last two
		/// numbers before SVRLIST at 10000.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHOSE_SVR", Value=9998)]
		CS_REQ_CMD_CHOSE_SVR = 9998,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_BEFORE_CHOSE_SVR", Value=9999)]
		CS_REQ_CMD_BEFORE_CHOSE_SVR = 9999,
			
		/// <summary>
		/// From 10000 to 10017 the numbers run without a gap. A new entry added inside this run
		/// must take a number that no member already uses, or two names would share one wire value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SVRLIST", Value=10000)]
		CS_REQ_CMD_SVRLIST = 10000,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACTORLIST", Value=10001)]
		CS_REQ_CMD_ACTORLIST = 10001,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SET_NAME", Value=10002)]
		CS_REQ_CMD_SET_NAME = 10002,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SET_HEADRESOURCE", Value=10003)]
		CS_REQ_CMD_SET_HEADRESOURCE = 10003,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ADD_HP", Value=10004)]
		CS_REQ_CMD_ADD_HP = 10004,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ITEM_USE", Value=10005)]
		CS_REQ_CMD_ITEM_USE = 10005,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ITEM_OPEN", Value=10006)]
		CS_REQ_CMD_ITEM_OPEN = 10006,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHANGE_POSITION", Value=10007)]
		CS_REQ_CMD_CHANGE_POSITION = 10007,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_RESET_ATTACK_TIMES", Value=10008)]
		CS_REQ_CMD_RESET_ATTACK_TIMES = 10008,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_RESET_CLEAR_TIMES", Value=10009)]
		CS_REQ_CMD_RESET_CLEAR_TIMES = 10009,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GET_FULL_STAR_REWARD", Value=10010)]
		CS_REQ_CMD_GET_FULL_STAR_REWARD = 10010,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ADD_MONEY_REQ", Value=10011)]
		CS_REQ_CMD_ADD_MONEY_REQ = 10011,
			
		/// <summary>
		/// The two EAT entries at 10012 and 10013 are separate numbers from ADD_HP at 10004 and
		/// AUTO_ADD_HP_REQ at 10190, so a comparison against one never matches the others.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EAT_ADD_HP_REQ", Value=10012)]
		CS_REQ_CMD_EAT_ADD_HP_REQ = 10012,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EAT_INFO_REQ", Value=10013)]
		CS_REQ_CMD_EAT_INFO_REQ = 10013,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_NEW_GUIDE_REQ", Value=10014)]
		CS_REQ_CMD_NEW_GUIDE_REQ = 10014,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COMBAT_SYNC_REQ", Value=10015)]
		CS_REQ_CMD_COMBAT_SYNC_REQ = 10015,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_FUNCTION_GUIDE_REQ", Value=10016)]
		CS_REQ_CMD_FUNCTION_GUIDE_REQ = 10016,
			
		/// <summary>
		/// GAME_ADD_MONEY_REQ at 10017 is a different value from ADD_MONEY_REQ at 10011. Both stay
		/// distinct on the wire even though the names overlap.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GAME_ADD_MONEY_REQ", Value=10017)]
		CS_REQ_CMD_GAME_ADD_MONEY_REQ = 10017,
			
		/// <summary>
		/// 10018 and 10019 are unused, so the six EQUIP entries start at 10020 and end at 10025.
		/// 10026 to 10029 are also unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EQUIP_STRONG", Value=10020)]
		CS_REQ_CMD_EQUIP_STRONG = 10020,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EQUIP_FORGE", Value=10021)]
		CS_REQ_CMD_EQUIP_FORGE = 10021,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EQUIP_WEAR", Value=10022)]
		CS_REQ_CMD_EQUIP_WEAR = 10022,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EQUIP_KEY_STRONG", Value=10023)]
		CS_REQ_CMD_EQUIP_KEY_STRONG = 10023,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EQUIP_SELL", Value=10024)]
		CS_REQ_CMD_EQUIP_SELL = 10024,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_EQUIP_TAKE_OFF_REQ", Value=10025)]
		CS_REQ_CMD_EQUIP_TAKE_OFF_REQ = 10025,
			
		/// <summary>
		/// 10030 to 10032 are used, then 10033 to 10035 are unused, so HEATBEAT below stands alone
		/// at 10036.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SERVER_ACT_REQ", Value=10030)]
		CS_REQ_CMD_SERVER_ACT_REQ = 10030,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ACT_BUY_REQ", Value=10031)]
		CS_REQ_CMD_ACT_BUY_REQ = 10031,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SYNC_SER_ACT_REQ", Value=10032)]
		CS_REQ_CMD_SYNC_SER_ACT_REQ = 10032,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HEATBEAT", Value=10036)]
		CS_REQ_CMD_HEATBEAT = 10036,
			
		/// <summary>
		/// 10037 to 10042 are unused. REGISTE, VERIFY and RAND_NAME_REQ take 10043 to 10045.
		/// REGISTE is a different value from the ACCOUNT register entries at 9992 and 9993.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_REGISTE", Value=10043)]
		CS_REQ_CMD_REGISTE = 10043,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_VERIFY", Value=10044)]
		CS_REQ_CMD_VERIFY = 10044,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_RAND_NAME_REQ", Value=10045)]
		CS_REQ_CMD_RAND_NAME_REQ = 10045,
			
		/// <summary>
		/// The four SKILL entries use 10060 to 10063, after an unused gap from 10046 to 10059.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SKILL_UPGRADE", Value=10060)]
		CS_REQ_CMD_SKILL_UPGRADE = 10060,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_BIND_SKILL_UPGRADE", Value=10061)]
		CS_REQ_CMD_BIND_SKILL_UPGRADE = 10061,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SKILL_WEAR", Value=10062)]
		CS_REQ_CMD_SKILL_WEAR = 10062,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SKILL_TAKE_OFF_REQ", Value=10063)]
		CS_REQ_CMD_SKILL_TAKE_OFF_REQ = 10063,
			
		/// <summary>
		/// The two WISH_TREE entries take 10070 and 10071. 10072 to 10079 are unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WISH_TREE_REQ", Value=10070)]
		CS_REQ_CMD_WISH_TREE_REQ = 10070,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_WISH_TREE_CD_TIME_REQ", Value=10071)]
		CS_REQ_CMD_WISH_TREE_CD_TIME_REQ = 10071,
			
		/// <summary>
		/// The HERO entries run from 10080 to 10090, eleven values in all, so this run ends on
		/// 10090 rather than inside its own block of ten.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_CHANGE_CORE", Value=10080)]
		CS_REQ_CMD_HERO_CHANGE_CORE = 10080,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_CHANGE_BELONG", Value=10081)]
		CS_REQ_CMD_HERO_CHANGE_BELONG = 10081,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_UPGRADE_STAR", Value=10082)]
		CS_REQ_CMD_HERO_UPGRADE_STAR = 10082,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_START_COMBAT", Value=10083)]
		CS_REQ_CMD_HERO_START_COMBAT = 10083,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_FINISH_COMBAT", Value=10084)]
		CS_REQ_CMD_HERO_FINISH_COMBAT = 10084,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_CLEAR_BATTLE", Value=10085)]
		CS_REQ_CMD_HERO_CLEAR_BATTLE = 10085,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_ALTAR_GET_FREE_HERO", Value=10086)]
		CS_REQ_CMD_HERO_ALTAR_GET_FREE_HERO = 10086,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_ALTAR_PAY_HERO", Value=10087)]
		CS_REQ_CMD_HERO_ALTAR_PAY_HERO = 10087,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_ALTAR_SCORE_HERO", Value=10088)]
		CS_REQ_CMD_HERO_ALTAR_SCORE_HERO = 10088,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_CHIPS_TO_HERO", Value=10089)]
		CS_REQ_CMD_HERO_CHIPS_TO_HERO = 10089,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_HERO_INHERIT", Value=10090)]
		CS_REQ_CMD_HERO_INHERIT = 10090,
			
		/// <summary>
		/// The five SIGN entries use 10100 to 10104. They are distinct from SIGN_IN at 10160 and
		/// SIGN_MINE at 10200 onward.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_FUSE", Value=10100)]
		CS_REQ_CMD_SIGN_FUSE = 10100,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_SMELT", Value=10101)]
		CS_REQ_CMD_SIGN_SMELT = 10101,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_WEAR", Value=10102)]
		CS_REQ_CMD_SIGN_WEAR = 10102,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_TAKE_OFF", Value=10103)]
		CS_REQ_CMD_SIGN_TAKE_OFF = 10103,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_UPGRADE", Value=10104)]
		CS_REQ_CMD_SIGN_UPGRADE = 10104,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TAVERN_GET_LIST", Value=10110)]
		CS_REQ_CMD_TAVERN_GET_LIST = 10110,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TAVERN_GET_REWARD", Value=10111)]
		CS_REQ_CMD_TAVERN_GET_REWARD = 10111,
			
		/// <summary>
		/// STAR_TREE takes 10120 and 10121, and LV_BOSS shares the same block at 10122 and 10123.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_STAR_TREE_PICK_FRUIT", Value=10120)]
		CS_REQ_CMD_STAR_TREE_PICK_FRUIT = 10120,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_STAR_TREE_SUBMIT_QUEST", Value=10121)]
		CS_REQ_CMD_STAR_TREE_SUBMIT_QUEST = 10121,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_LV_BOSS_START_COMBIT", Value=10122)]
		CS_REQ_CMD_LV_BOSS_START_COMBIT = 10122,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_LV_BOSS_FINISH_COMBIT", Value=10123)]
		CS_REQ_CMD_LV_BOSS_FINISH_COMBIT = 10123,
			
		/// <summary>
		/// CHIP_ROB entries take 10130 and 10133 to 10135, with COMBAT_START and COMBAT_FINISH at
		/// 10131 and 10132 between them. These two are separate numbers from the HERO, LAND_WAR and
		/// SPORT combat entries.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHIP_ROB_LIST", Value=10130)]
		CS_REQ_CMD_CHIP_ROB_LIST = 10130,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COMBAT_START", Value=10131)]
		CS_REQ_CMD_COMBAT_START = 10131,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_COMBAT_FINISH", Value=10132)]
		CS_REQ_CMD_COMBAT_FINISH = 10132,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHIP_ROB_BUY", Value=10133)]
		CS_REQ_CMD_CHIP_ROB_BUY = 10133,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHIP_ROB_COMPOUND", Value=10134)]
		CS_REQ_CMD_CHIP_ROB_COMPOUND = 10134,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHIP_ROB_COMITEM_INFO", Value=10135)]
		CS_REQ_CMD_CHIP_ROB_COMITEM_INFO = 10135,
			
		/// <summary>
		/// The six LAND_WAR entries use 10140 to 10145 without a gap.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_LAND_WAR_BADGE_TRADE", Value=10140)]
		CS_REQ_CMD_LAND_WAR_BADGE_TRADE = 10140,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_LAND_WAR_BOX_LIST", Value=10141)]
		CS_REQ_CMD_LAND_WAR_BOX_LIST = 10141,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_LAND_WAR_OPEN_BOX", Value=10142)]
		CS_REQ_CMD_LAND_WAR_OPEN_BOX = 10142,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_LAND_WAR_LIST", Value=10143)]
		CS_REQ_CMD_LAND_WAR_LIST = 10143,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_LAND_WAR_COMBAT_START", Value=10144)]
		CS_REQ_CMD_LAND_WAR_COMBAT_START = 10144,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_LAND_WAR_COMBAT_FINISH", Value=10145)]
		CS_REQ_CMD_LAND_WAR_COMBAT_FINISH = 10145,
			
		/// <summary>
		/// SHOP_BUY is the only member in the 10150 block. 10151 to 10159 are unused.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SHOP_BUY", Value=10150)]
		CS_REQ_CMD_SHOP_BUY = 10150,
			
		/// <summary>
		/// The two SIGN_IN entries take 10160 and 10161.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_IN_RECORD", Value=10160)]
		CS_REQ_CMD_SIGN_IN_RECORD = 10160,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_IN_INFO", Value=10161)]
		CS_REQ_CMD_SIGN_IN_INFO = 10161,
			
		/// <summary>
		/// GM_CMD_REQ at 10170 and GM_CMD at 20001 are different members with different numbers, so
		/// the one chosen decides which value goes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_CMD_REQ", Value=10170)]
		CS_REQ_CMD_GM_CMD_REQ = 10170,
			
		/// <summary>
		/// The seven TRADE entries fill 10171 to 10177, right after GM_CMD_REQ.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TRADE_INFO_REQ", Value=10171)]
		CS_REQ_CMD_TRADE_INFO_REQ = 10171,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TRADE_RANK_REQ", Value=10172)]
		CS_REQ_CMD_TRADE_RANK_REQ = 10172,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TRADE_BUY_REQ", Value=10173)]
		CS_REQ_CMD_TRADE_BUY_REQ = 10173,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TRADE_SELL_REQ", Value=10174)]
		CS_REQ_CMD_TRADE_SELL_REQ = 10174,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TRADE_FLUSH_REQ", Value=10175)]
		CS_REQ_CMD_TRADE_FLUSH_REQ = 10175,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TRADE_EXCHANGE_REQ", Value=10176)]
		CS_REQ_CMD_TRADE_EXCHANGE_REQ = 10176,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_TRADE_FREETIME_REQ", Value=10177)]
		CS_REQ_CMD_TRADE_FREETIME_REQ = 10177,
			
		/// <summary>
		/// 10178 and 10179 are unused. The next four entries take 10180 to 10183.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_VIP_GIFT_REQ", Value=10180)]
		CS_REQ_CMD_VIP_GIFT_REQ = 10180,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_UP_LV_REWARD_REQ", Value=10181)]
		CS_REQ_CMD_UP_LV_REWARD_REQ = 10181,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_KEY_CODE_REQ", Value=10182)]
		CS_REQ_CMD_KEY_CODE_REQ = 10182,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_BATTLE_INFO_REQ", Value=10183)]
		CS_REQ_CMD_BATTLE_INFO_REQ = 10183,
			
		/// <summary>
		/// AUTO_ADD_HP_REQ and OPEN_BOX_REQ take 10190 and 10191. OPEN_BOX_REQ is distinct from
		/// ITEM_OPEN at 10006 and LAND_WAR_OPEN_BOX at 10142.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_AUTO_ADD_HP_REQ", Value=10190)]
		CS_REQ_CMD_AUTO_ADD_HP_REQ = 10190,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_OPEN_BOX_REQ", Value=10191)]
		CS_REQ_CMD_OPEN_BOX_REQ = 10191,
			
		/// <summary>
		/// The ten SIGN_MINE entries fill 10200 to 10209 exactly. Some end in _REG and some in
		/// _REQ, and those names are used as they stand.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_MINE_GET_INFO_REG", Value=10200)]
		CS_REQ_CMD_SIGN_MINE_GET_INFO_REG = 10200,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_MINE_START_REG", Value=10201)]
		CS_REQ_CMD_SIGN_MINE_START_REG = 10201,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_MINE_GAIN_REG", Value=10202)]
		CS_REQ_CMD_SIGN_MINE_GAIN_REG = 10202,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_MINE_FRESH_REG", Value=10203)]
		CS_REQ_CMD_SIGN_MINE_FRESH_REG = 10203,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_MINE_BATTLE_INFO_REG", Value=10204)]
		CS_REQ_CMD_SIGN_MINE_BATTLE_INFO_REG = 10204,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_MINE_GET_ROB_LIST_REG", Value=10205)]
		CS_REQ_CMD_SIGN_MINE_GET_ROB_LIST_REG = 10205,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_MINE_FRESH_PLAYER_LIST_REQ", Value=10206)]
		CS_REQ_CMD_SIGN_MINE_FRESH_PLAYER_LIST_REQ = 10206,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_MINE_CLEAR_TIME_REQ", Value=10207)]
		CS_REQ_CMD_SIGN_MINE_CLEAR_TIME_REQ = 10207,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_MINE_START_ROB_REQ", Value=10208)]
		CS_REQ_CMD_SIGN_MINE_START_ROB_REQ = 10208,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SIGN_MINE_FINISH_ROB_REQ", Value=10209)]
		CS_REQ_CMD_SIGN_MINE_FINISH_ROB_REQ = 10209,
			
		/// <summary>
		/// RANK_LIST_REQ takes 10210, directly after the SIGN_MINE run. It is distinct from
		/// SPORT_GET_RANK_REQ at 10222 and TRADE_RANK_REQ at 10172.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_RANK_LIST_REQ", Value=10210)]
		CS_REQ_CMD_RANK_LIST_REQ = 10210,
			
		/// <summary>
		/// The SPORT entries run from 10220 to 10230, eleven values in all.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SPORT_GET_PLAYER_LIST_REQ", Value=10220)]
		CS_REQ_CMD_SPORT_GET_PLAYER_LIST_REQ = 10220,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SPORT_REWARD_HONOR_REQ", Value=10221)]
		CS_REQ_CMD_SPORT_REWARD_HONOR_REQ = 10221,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SPORT_GET_RANK_REQ", Value=10222)]
		CS_REQ_CMD_SPORT_GET_RANK_REQ = 10222,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SPORT_START_COMBAT_REQ", Value=10223)]
		CS_REQ_CMD_SPORT_START_COMBAT_REQ = 10223,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SPORT_FINISH_COMBAT_REQ", Value=10224)]
		CS_REQ_CMD_SPORT_FINISH_COMBAT_REQ = 10224,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SPORT_GET_GIFT_LIST_REQ", Value=10225)]
		CS_REQ_CMD_SPORT_GET_GIFT_LIST_REQ = 10225,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SPORT_REWARD_GIFT_REQ", Value=10226)]
		CS_REQ_CMD_SPORT_REWARD_GIFT_REQ = 10226,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SPORT_HONOR_SHOP_REQ", Value=10227)]
		CS_REQ_CMD_SPORT_HONOR_SHOP_REQ = 10227,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SPORT_CHANGE_GOOD_REQ", Value=10228)]
		CS_REQ_CMD_SPORT_CHANGE_GOOD_REQ = 10228,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SPORT_ADD_TIMES_REQ", Value=10229)]
		CS_REQ_CMD_SPORT_ADD_TIMES_REQ = 10229,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SPORT_REPORT_REQ", Value=10230)]
		CS_REQ_CMD_SPORT_REPORT_REQ = 10230,
			
		/// <summary>
		/// 10231 to 10299 are unused. The five MAIL entries take 10300 to 10304.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MAIL_LIST_REQ", Value=10300)]
		CS_REQ_CMD_MAIL_LIST_REQ = 10300,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MAIL_DELETE_REQ", Value=10301)]
		CS_REQ_CMD_MAIL_DELETE_REQ = 10301,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MAIL_COLLECT_REQ", Value=10302)]
		CS_REQ_CMD_MAIL_COLLECT_REQ = 10302,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MAIL_PUSH_REQ", Value=10303)]
		CS_REQ_CMD_MAIL_PUSH_REQ = 10303,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_MAIL_READ_REQ", Value=10304)]
		CS_REQ_CMD_MAIL_READ_REQ = 10304,
			
		/// <summary>
		/// The CHAT entries and three PUSH and count entries fill 10400 to 10404.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHAT_TALK_REQ", Value=10400)]
		CS_REQ_CMD_CHAT_TALK_REQ = 10400,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_CHAT_PUSH_REQ", Value=10401)]
		CS_REQ_CMD_CHAT_PUSH_REQ = 10401,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_PAY_PUSH_REQ", Value=10402)]
		CS_REQ_CMD_PAY_PUSH_REQ = 10402,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_SETHONOR_PUSH_REQ", Value=10403)]
		CS_REQ_CMD_SETHONOR_PUSH_REQ = 10403,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_ONLINE_NUM_REQ", Value=10404)]
		CS_REQ_CMD_ONLINE_NUM_REQ = 10404,
			
		/// <summary>
		/// QUEST entries form three short runs: 10500 to 10502, 10510 to 10512, and 10520 on its
		/// own.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ", Value=10500)]
		CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ = 10500,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_REWARD_REQ", Value=10501)]
		CS_REQ_CMD_QUEST_REWARD_REQ = 10501,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ACHIEVEMENT_PUSH_REQ", Value=10502)]
		CS_REQ_CMD_QUEST_ACHIEVEMENT_PUSH_REQ = 10502,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ", Value=10510)]
		CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ = 10510,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ANNIVERSARY_SET_REQ", Value=10511)]
		CS_REQ_CMD_QUEST_ANNIVERSARY_SET_REQ = 10511,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ANNIVERSARY_PUSH_REQ", Value=10512)]
		CS_REQ_CMD_QUEST_ANNIVERSARY_PUSH_REQ = 10512,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_QUEST_ACTIVITY_LIST_REQ", Value=10520)]
		CS_REQ_CMD_QUEST_ACTIVITY_LIST_REQ = 10520,
			
		/// <summary>
		/// The GM entries start a separate run at 20000, far above the rest. Any value from 16384
		/// up needs three varint bytes, so each number in this run, such as 20000, takes one byte
		/// more than the codes below 16384.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_LOGIN", Value=20000)]
		CS_REQ_CMD_GM_LOGIN = 20000,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_CMD", Value=20001)]
		CS_REQ_CMD_GM_CMD = 20001,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_PLAYER_DATA_INFO", Value=20002)]
		CS_REQ_CMD_GM_PLAYER_DATA_INFO = 20002,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_SEND_ONE_PLAYER_MAIL", Value=20003)]
		CS_REQ_CMD_GM_SEND_ONE_PLAYER_MAIL = 20003,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_SEND_MORE_PLAYER_MAIL", Value=20004)]
		CS_REQ_CMD_GM_SEND_MORE_PLAYER_MAIL = 20004,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_SEND_ONR_SERVER_MAIL", Value=20005)]
		CS_REQ_CMD_GM_SEND_ONR_SERVER_MAIL = 20005,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_SEND_ALL_SERVER_MAIL", Value=20006)]
		CS_REQ_CMD_GM_SEND_ALL_SERVER_MAIL = 20006,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_GET_SERVER_LIST_INFO", Value=20007)]
		CS_REQ_CMD_GM_GET_SERVER_LIST_INFO = 20007,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_CMD_SEAL_REQ", Value=20008)]
		CS_REQ_CMD_GM_CMD_SEAL_REQ = 20008,
			
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_CMD_FINISH_QUEST_REQ", Value=20009)]
		CS_REQ_CMD_GM_CMD_FINISH_QUEST_REQ = 20009,
			
		/// <summary>
		/// This last member has no trailing comma, so a member added after it needs one. A new
		/// member should take a number no existing member uses, with its Value set to the same
		/// number as its C# value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"CS_REQ_CMD_GM_CMD_DEL_MEMORY_REQ", Value=20010)]
		CS_REQ_CMD_GM_CMD_DEL_MEMORY_REQ = 20010
	}
	
}
