// Stands in for the game's login server and game servers: the accounts, each player's state, and the answer to each request.
using System;
using System.Collections.Generic;
using System.Reflection;
using lolprotocol;

namespace GameServer
{
	/// <summary>
	/// In-memory state: accounts (name, password, one role per server) for the login server, and each
	/// role's SCActorList for the game servers. Every answer carries the request's cmd, seq and uid;
	/// errno is 0 unless the request is plainly wrong (unknown role, wrong password).
	/// </summary>
	public partial class Players
	{
		class Account
		{
			public string password;
			// 绑定过 (ACCOUNT_BIND_REQ): 原账号和绑定的名字都是
			public bool bound;
			public int lastsvr;
			public int chosen;
			public Dictionary<int, int> roles = new Dictionary<int, int>();
		}

		class Role
		{
			public Account account;
			public int svrid;
			public SCActorList actor;
			public SCOpSignMine mines;
			// 客户端上报的战力, 竞技场的挑战和胜利次数、战报、段位礼包、荣誉商城记录, 征战所得的累计
			public int power, alltimes, wintimes;
			public List<OneSportReport> reports = new List<OneSportReport>();
			public List<OneSportGift> gifts = SportGifts.SportGiftList.ConvertAll(g => new OneSportGift { num = 1 });
			public List<OneHonorItem> honors = new List<OneHonorItem>();
			public List<OneItem> landwarGot = new List<OneItem>();
			public List<OneTavernReward> tavern = new List<OneTavernReward>();
			// 交易所、邮件、符石掠夺次数和被掠夺的战报, 做过的事的次数 (种类 → 次数), 领过的成就和活动档
			public SCTradeInfo trade;
			public List<OneMail> mails = new List<OneMail>();
			public int robtimes;
			public List<OneWarReport> mineReports = new List<OneWarReport>();
			public Dictionary<int, int> counts = new Dictionary<int, int>();
			public List<int> claimed = new List<int>();
		}

		// The reply part that the client's handler reads for each command that asks for a list or a battle's drop.
		static readonly Dictionary<CS_CMD, string> Lists = new Dictionary<CS_CMD, string>
		{
			{ CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_INFO_REG, "opSignMine" },
			{ CS_CMD.CS_REQ_CMD_SIGN_MINE_START_REG, "opSignMine" },
			{ CS_CMD.CS_REQ_CMD_SIGN_MINE_FRESH_REG, "freshMine" },
			{ CS_CMD.CS_REQ_CMD_SIGN_MINE_GAIN_REG, "gainMine" },
			{ CS_CMD.CS_REQ_CMD_SIGN_MINE_BATTLE_INFO_REG, "warReport" },
			{ CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_ROB_LIST_REG, "minePlayerList" },
			{ CS_CMD.CS_REQ_CMD_SIGN_MINE_FRESH_PLAYER_LIST_REQ, "minePlayerList" },
			{ CS_CMD.CS_REQ_CMD_LAND_WAR_LIST, "landwarlist" },
			{ CS_CMD.CS_REQ_CMD_LAND_WAR_BOX_LIST, "landwarboxlist" },
			{ CS_CMD.CS_REQ_CMD_SPORT_GET_PLAYER_LIST_REQ, "sportplayerlist" },
			{ CS_CMD.CS_REQ_CMD_SPORT_GET_RANK_REQ, "sportplayerlist" },
			{ CS_CMD.CS_REQ_CMD_SPORT_GET_GIFT_LIST_REQ, "sportgiftList" },
			{ CS_CMD.CS_REQ_CMD_SPORT_HONOR_SHOP_REQ, "honorshopList" },
			{ CS_CMD.CS_REQ_CMD_SPORT_REPORT_REQ, "reportlist" },
			{ CS_CMD.CS_REQ_CMD_MAIL_LIST_REQ, "maillist" },
			{ CS_CMD.CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ, "achievementlist" },
			{ CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ, "anniversaryList" },
			{ CS_CMD.CS_REQ_CMD_QUEST_ACTIVITY_LIST_REQ, "activitylist" },
			{ CS_CMD.CS_REQ_CMD_RANK_LIST_REQ, "ranklist" },
			{ CS_CMD.CS_REQ_CMD_TRADE_INFO_REQ, "tradeinfo" },
			{ CS_CMD.CS_REQ_CMD_TRADE_RANK_REQ, "traderank" },
			{ CS_CMD.CS_REQ_CMD_TAVERN_GET_LIST, "opTavern" },
			{ CS_CMD.CS_REQ_CMD_CHIP_ROB_LIST, "chipRobList" },
			{ CS_CMD.CS_REQ_CMD_SYNC_SER_ACT_REQ, "actsyncval" },
			// 战斗的结果 (掉落、首次三星、竞技场掉落)
			{ CS_CMD.CS_REQ_CMD_HERO_START_COMBAT, "battle" },
			{ CS_CMD.CS_REQ_CMD_HERO_FINISH_COMBAT, "battle" },
			{ CS_CMD.CS_REQ_CMD_HERO_CLEAR_BATTLE, "battle" },
			{ CS_CMD.CS_REQ_CMD_LV_BOSS_START_COMBIT, "battle" },
			{ CS_CMD.CS_REQ_CMD_LV_BOSS_FINISH_COMBIT, "battle" },
			{ CS_CMD.CS_REQ_CMD_LAND_WAR_COMBAT_START, "battle" },
			{ CS_CMD.CS_REQ_CMD_LAND_WAR_COMBAT_FINISH, "battle" },
			{ CS_CMD.CS_REQ_CMD_COMBAT_START, "battle" },
			{ CS_CMD.CS_REQ_CMD_COMBAT_FINISH, "battle" },
			{ CS_CMD.CS_REQ_CMD_SPORT_START_COMBAT_REQ, "sportresult" },
			{ CS_CMD.CS_REQ_CMD_SPORT_FINISH_COMBAT_REQ, "sportresult" },
		};

		// How many servers of the client's server table are open.
		public int OpenServers = 1000;
		private Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		private Dictionary<int, Role> roles = new Dictionary<int, Role>();
		private int nextUid = 10001;

		public SCPackage Answer(CSPackage request)
		{
			SCPackage reply = new SCPackage();
			reply.head = new SCPackageHead();
			reply.head.cmd = request.head.cmd;
			reply.head.seq = request.head.seq;
			reply.head.uid = request.head.uid;
			reply.body = new SCPackageBody();
			CSPackageBody body = request.body ?? new CSPackageBody();
			Role role;
			roles.TryGetValue(request.head.uid, out role);
			int errno = 0;
			switch (request.head.cmd)
			{
				case CS_CMD.CS_REQ_CMD_HEATBEAT:
				case CS_CMD.CS_REQ_CMD_ONLINE_NUM_REQ:
					break;
				// The account server's own accounts (the iPhone channel). Register makes the account; log in checks the
				// password and makes an unknown account (a device's quick login); both answer with its last server. Bind gives
				// the account logged in a second name with its own password; both are then bound, as BEFORE_CHOSE_SVR's isbind says.
				case CS_CMD.CS_REQ_CMD_ACCOUNT_REGISTER_REQ:
				case CS_CMD.CS_REQ_CMD_ACCOUNT_REG_REQ:
				case CS_CMD.CS_REQ_CMD_ACCOUNT_LOGIN_REQ:
				{
					CSUserGetSvrListReq req = body.userSvrListReq;
					Account account;
					if (!accounts.TryGetValue(req.user ?? "", out account))
					{
						account = new Account { password = req.token };
						accounts[req.user ?? ""] = account;
					}
					else if (request.head.cmd != CS_CMD.CS_REQ_CMD_ACCOUNT_LOGIN_REQ)
					{
						errno = (int)ERRNO.EMRI_ACCOUNT_REPEAT;
						break;
					}
					else if (account.password != req.token)
					{
						errno = (int)ERRNO.EMRI_ACCOUNT_CODE_ERROR;
						break;
					}
					reply.body.beforechoosesvr = new SCBeforeChooseSvr();
					reply.body.beforechoosesvr.svr = LastSvr(account);
					break;
				}
				case CS_CMD.CS_REQ_CMD_ACCOUNT_BIND_REQ:
				{
					CSUserGetSvrListReq req = body.userSvrListReq;
					Account account;
					if (!accounts.TryGetValue(req.user ?? "", out account))
					{
						errno = (int)ERRNO.EMRI_USER_NOT_REGISTER;
					}
					else if (accounts.ContainsKey(req.userbind ?? ""))
					{
						errno = (int)ERRNO.EMRI_ACCOUNT_REPEAT;
					}
					else
					{
						account.bound = true;
						accounts[req.userbind] = new Account { password = req.token, bound = true, lastsvr = account.lastsvr, chosen = account.chosen, roles = account.roles };
					}
					break;
				}
				case CS_CMD.CS_REQ_CMD_BEFORE_CHOSE_SVR:
				{
					Account account;
					accounts.TryGetValue(body.userSvrListReq.user ?? "", out account);
					reply.body.beforechoosesvr = new SCBeforeChooseSvr();
					reply.body.beforechoosesvr.svr = LastSvr(account);
					reply.body.beforechoosesvr.isbind = account != null && account.bound ? 1 : 0;
					break;
				}
				case CS_CMD.CS_REQ_CMD_SVRLIST:
				{
					CSUserGetSvrListReq req = body.userSvrListReq;
					Account account;
					if (!accounts.TryGetValue(req.user ?? "", out account))
					{
						account = new Account();
						account.password = req.ver;
						accounts[req.user ?? ""] = account;
					}
					else if (account.password != req.ver)
					{
						errno = (int)ERRNO.EMRI_PASSWORD_DISMATCH;
						break;
					}
					account.chosen = account.lastsvr != 0 ? account.lastsvr : 1;
					reply.body.getSvrList = new SCSvrList();
					reply.body.getSvrList.svrnum = OpenServers;
					reply.body.getSvrList.lastsvr = account.lastsvr;
					foreach (KeyValuePair<int, int> r in account.roles)
					{
						reply.body.getSvrList.svr.Add(new OneSvr { svrid = r.Key, uin = r.Value });
					}
					break;
				}
				case CS_CMD.CS_REQ_CMD_CHOSE_SVR:
				{
					Account account;
					if (!accounts.TryGetValue(body.userSvrListReq.user ?? "", out account))
					{
						errno = (int)ERRNO.EMRI_USER_NOT_REGISTER;
						break;
					}
					account.chosen = body.userSvrListReq.svrid;
					break;
				}
				case CS_CMD.CS_REQ_CMD_REGISTE:
				{
					CSUserRegisterReq req = body.userRegisterReq;
					Account account;
					if (!accounts.TryGetValue(req.user ?? "", out account))
					{
						account = new Account { password = req.key, chosen = 1 };
						accounts[req.user ?? ""] = account;
					}
					if (account.password != req.key)
					{
						errno = (int)ERRNO.EMRI_PASSWORD_DISMATCH;
					}
					else if (account.roles.ContainsKey(account.chosen))
					{
						errno = (int)ERRNO.EMRI_USER_ALREADY_REGISTER;
					}
					else
					{
						role = new Role { account = account, svrid = account.chosen, actor = NewActor(nextUid++) };
						roles[role.actor.uid] = role;
						account.roles[role.svrid] = role.actor.uid;
						account.lastsvr = role.svrid;
						reply.head.uid = role.actor.uid;
					}
					break;
				}
				case CS_CMD.CS_REQ_CMD_ACTORLIST:
				{
					CSActorListReq req = body.actorListReq;
					Role target;
					if (req == null || !roles.TryGetValue(req.fuin, out target))
					{
						errno = (int)ERRNO.EMRI_ROLE_NOT_EXIST;
						break;
					}
					if (req.login == 1)
					{
						target.account.lastsvr = target.svrid;
					}
					reply.body.actorList = Parts(target.actor, req.flag);
					break;
				}
				case CS_CMD.CS_REQ_CMD_BATTLE_INFO_REQ:
					if (role == null)
					{
						errno = (int)ERRNO.EMRI_ROLE_NOT_EXIST;
						break;
					}
					reply.body.actorList = new SCActorList { uid = role.actor.uid, baseInfo = new SCLogicUserBase() };
					reply.body.actorList.baseInfo.battle = role.actor.baseInfo.battle;
					break;
				default:
					if (role == null)
					{
						errno = (int)ERRNO.EMRI_ROLE_NOT_EXIST;
						break;
					}
					Tick(role);
					errno = Buy(role.actor, request.head.cmd, body, reply.body);
					try
					{
						if (errno == 0)
						{
							errno = Play(role, request.head.cmd, body, reply.body);
						}
						if (errno != 0)
						{
							break;
						}
						Change(role.actor, request.head.cmd, body);
						reply.body.actorList = Part(role.actor, request.head.cmd, body, reply.body) ?? reply.body.actorList ?? role.actor;
					}
					catch (Exception e) when (e is NullReferenceException || e is TargetException)
					{
						// 请求里的英雄、装备、技能或符文不存在
						errno = (int)ERRNO.EMRI_ITEM_NO_FIND_ERROR;
					}
					string list;
					if (Lists.TryGetValue(request.head.cmd, out list))
					{
						// 这一部分还没有内容时, 回答空的
						PropertyInfo part = typeof(SCPackageBody).GetProperty(list);
						if (part.GetValue(reply.body) == null)
						{
							part.SetValue(reply.body, Activator.CreateInstance(part.PropertyType));
						}
					}
					Fill(role, request.head.cmd, body, reply.body);
					break;
			}
			reply.head.errno = errno;
			return reply;
		}

		// 推送给每个连接的消息(聊天), 回答之后发出
		private List<SCPackage> pushes = new List<SCPackage>();

		public List<SCPackage> TakePushes()
		{
			List<SCPackage> taken = pushes;
			pushes = new List<SCPackage>();
			return taken;
		}

		// 由状态组成的列表; 聊天推给所有人
		private void Fill(Role self, CS_CMD cmd, CSPackageBody body, SCPackageBody reply)
		{
			switch (cmd)
			{
				case CS_CMD.CS_REQ_CMD_CHAT_TALK_REQ:
				{
					CSChatOpReq talk = body.chatOpReq;
					SCPackage push = new SCPackage { head = new SCPackageHead { cmd = CS_CMD.CS_REQ_CMD_CHAT_PUSH_REQ }, body = new SCPackageBody() };
					push.body.chatpush = new SCChatPush { content = talk.content, name = talk.name, lv = talk.lv, resid = talk.resid, viplv = talk.viplv };
					pushes.Add(push);
					break;
				}
				// 竞技场: 自己在前; 对手是名次最近的三个, 排行是全部, 自己也在其中 (排行页按行的位置标名次; 竞技经验高的名次在前)
				case CS_CMD.CS_REQ_CMD_SPORT_GET_PLAYER_LIST_REQ:
				case CS_CMD.CS_REQ_CMD_SPORT_GET_RANK_REQ:
				{
					List<Role> ranked = Ranked(self);
					int mine = ranked.IndexOf(self);
					List<Role> others = ranked.FindAll(r => r != self);
					others.Sort((x, y) => Math.Abs(ranked.IndexOf(x) - mine) - Math.Abs(ranked.IndexOf(y) - mine));
					others = cmd == CS_CMD.CS_REQ_CMD_SPORT_GET_RANK_REQ ? new List<Role>(ranked) : others.GetRange(0, Math.Min(3, others.Count));
					others.Insert(0, self);
					others.ForEach(r => reply.sportplayerlist.sportplayer.Add(SportPlayer(r, ranked.IndexOf(r) + 1)));
					break;
				}
				case CS_CMD.CS_REQ_CMD_SPORT_GET_GIFT_LIST_REQ:
					reply.sportgiftList.gift.AddRange(self.gifts);
					break;
				case CS_CMD.CS_REQ_CMD_SPORT_REPORT_REQ:
					reply.reportlist.onereport.AddRange(self.reports);
					break;
				// 排行: 1 为等级榜 (值为经验), 2 为战力榜; 本服的角色
				case CS_CMD.CS_REQ_CMD_RANK_LIST_REQ:
				{
					List<Role> same = SameServer(self);
					Func<Role, int> value = r => body.ranklistreq.type == 2 ? Power(r) : r.actor.baseInfo.exp;
					same.Sort((x, y) => value(y) - value(x));
					for (int i = 0; i < same.Count; i++)
					{
						SCLogicUserBase b = same[i].actor.baseInfo;
						reply.ranklist.onerank.Add(new OneRank { uid = same[i].actor.uid, name = b.name, lv = Level(b), viplv = b.vip, heroid = b.resid, nowrank = i + 1, lastrank = i + 1, val = value(same[i]) });
					}
					break;
				}
				// 符文之地: 三块地各三块符石(符石表的行); 开采为状态1(开采时间), 领取为状态2(给产出), 刷新换成未开采的
				case CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_INFO_REG:
				case CS_CMD.CS_REQ_CMD_SIGN_MINE_START_REG:
				case CS_CMD.CS_REQ_CMD_SIGN_MINE_GAIN_REG:
				case CS_CMD.CS_REQ_CMD_SIGN_MINE_FRESH_REG:
				{
					List<GameData.PBSignmineProperty> rows = Mines.SignmineList;
					if (self.mines == null)
					{
						self.mines = new SCOpSignMine();
						for (int page = 0; page < 3; page++)
						{
							self.mines.mineinfo.Add(new SCMineInfo { page = page });
						}
					}
					CSSignMineOpReq op = body.signmineOpReq ?? new CSSignMineOpReq();
					foreach (SCMineInfo land in self.mines.mineinfo)
					{
						if (land.minelist.Count == 0 || (cmd == CS_CMD.CS_REQ_CMD_SIGN_MINE_FRESH_REG && land.page == op.page))
						{
							land.minelist.Clear();
							for (int i = 0; i < 3 && rows.Count > 0; i++)
							{
								land.minelist.Add(new OneMine { id = rows[(land.page + i) % rows.Count].ID });
							}
							if (cmd == CS_CMD.CS_REQ_CMD_SIGN_MINE_FRESH_REG)
							{
								reply.freshMine.mine.AddRange(land.minelist);
							}
						}
					}
					SCMineInfo at = self.mines.mineinfo.Find(l => l.page == op.page);
					OneMine mine = at != null && op.pos >= 0 && op.pos < at.minelist.Count ? at.minelist[op.pos] : null;
					GameData.PBSignmineProperty row = mine == null ? null : rows.Find(r => r.ID == mine.id);
					if (row != null && cmd == CS_CMD.CS_REQ_CMD_SIGN_MINE_START_REG)
					{
						mine.status = 1;
						mine.cd = row.PickTime / 1000;
					}
					else if (row != null && cmd == CS_CMD.CS_REQ_CMD_SIGN_MINE_GAIN_REG)
					{
						mine.status = 2;
						mine.cd = 0;
						Give(self.actor, row.ItemID, row.ItemNum, new SCActorList());
					}
					if (reply.opSignMine != null)
					{
						reply.opSignMine = self.mines;
					}
					break;
				}
				// 荣誉商城: 荣誉表的商品
				case CS_CMD.CS_REQ_CMD_SPORT_HONOR_SHOP_REQ:
					foreach (GameData.PBHonorProperty goods in Honors.HonorList)
					{
						reply.honorshopList.honoritem.Add(Honor(self, goods.ID));
					}
					break;
				// 征战: 三队守关怪物(怪物表的最后三个)和累计所得
				default:
					Show(self, cmd, body, reply);
					break;
				case CS_CMD.CS_REQ_CMD_LAND_WAR_LIST:
					reply.landwarlist.iteninfo.AddRange(self.landwarGot);
					List<GameData.PBMonsterProperty> monsters = Monsters.MonsterList;
					for (int i = 3; i >= 1 && monsters.Count >= i; i--)
					{
						LandWarOneMonsterInfo lineup = new LandWarOneMonsterInfo();
						lineup.oneinfo.Add(new OneMonsterInfo { monsterid = monsters[monsters.Count - i].ID });
						reply.landwarlist.info.Add(lineup);
					}
					break;
				// 征战宝箱: 青铜、黄金、钻石宝箱 (type 1-3) 是宝箱表的第 1-3 行
				case CS_CMD.CS_REQ_CMD_LAND_WAR_BOX_LIST:
					for (int type = 1; type <= 3 && type <= LevyRewards.LevyRewardList.Count; type++)
					{
						reply.landwarboxlist.boxlist.Add(new OneLandWarBoxList { id = LevyRewards.LevyRewardList[type - 1].ID, type = type });
					}
					break;
			}
		}

		private OneSvr LastSvr(Account account)
		{
			OneSvr svr = new OneSvr();
			if (account != null)
			{
				svr.svrid = account.lastsvr;
				int uid;
				account.roles.TryGetValue(account.lastsvr, out uid);
				svr.uin = uid;
			}
			return svr;
		}

		private static SCActorList NewActor(int uid)
		{
			SCActorList actor = new SCActorList();
			actor.uid = uid;
			actor.baseInfo = new SCLogicUserBase();
			// 等级1的体力上限 (30 + lv * 2)
			actor.baseInfo.hp = 32;
			// 新角色的名字, 改名前在排行和竞技场里显示
			actor.baseInfo.name = "玩家" + uid;
			actor.baseInfo.sportbase = new SportBase();
			actor.baseInfo.landwarinfo = new LandWarInfo { nowplannum = 1 };
			actor.baseInfo.chiprobinfo = new ChipRobInfo { nowrobcount = Vips.VipList[0].ChipRob };
			actor.baseInfo.battle = new Battle();
			actor.baseInfo.lvbossrecord = new SCLVBoss();
			// 星空巨树: 第一个任务已来
			actor.baseInfo.startree = new StarTreeInfo { questid = 1, needitemid = TreeNeed() };
			actor.itemInfo = new SCLogicItemInfo();
			actor.equipInfo = new SCLogicEquipInfo();
			actor.skillInfo = new SCLogicSkillInfo();
			actor.heroInfo = new SCLogicHeroInfo();
			actor.signInfo = new SCLogicSignInfo();
			// VIP礼包、商店限购、签到(5天×6格, 奖励取自签到表)、祭坛的记录
			actor.baseInfo.vipgiftinto = new VipGiftInfo();
			foreach (GameData.PBVipProperty vip in Vips.VipList)
			{
				actor.baseInfo.vipgiftinto.oneinfo.Add(new OneVipGift { viplv = vip.ID });
			}
			actor.baseInfo.shopbuyinfo = new ShopBuyInfo();
			actor.baseInfo.signininfo = new SignInInfo();
			List<GameData.PBRecordProperty> records = Records.RecordList;
			for (int day = 0; day < 5; day++)
			{
				OneSignInDay oneday = new OneSignInDay();
				for (int pos = 0; pos < 6 && records.Count > 0; pos++)
				{
					string[] reward = records[(day + pos) % records.Count].Reward.Split('|')[0].Split(':');
					oneday.oneiteminfo.Add(new OneSignInItem { itemid = int.Parse(reward[0]), itemnun = int.Parse(reward[1]) });
				}
				actor.baseInfo.signininfo.onedayinfo.Add(oneday);
			}
			actor.baseInfo.altar = new HeroAltar();
			// 新角色带英雄表的第一个英雄, 在阵上第一位
			Give(actor, Heroes.heroList[0].ID, 1, new SCActorList());
			actor.baseInfo.position.Add(new OnePosition { id = actor.heroInfo.heroList[0].id, pos = 1 });
			// 新手大礼包: 新手引导在背包里打开它
			Give(actor, 1400078, 1, new SCActorList());
			// 今日小游戏次数
			actor.baseInfo.gamenum = 3;
			for (int i = 0; i < 3; i++)
			{
				actor.baseInfo.altar.onealter.Add(new OneHeroAltar());
			}
			return actor;
		}

		// The client's tables, for prices and rewards.
		static readonly GameData.PBShop Shops = Table<GameData.PBShop>("PBShop");
		static readonly GameData.PBVip Vips = Table<GameData.PBVip>("PBVip");
		static readonly GameData.PBRecord Records = Table<GameData.PBRecord>("PBRecord");
		static readonly GameData.PBSignmine Mines = Table<GameData.PBSignmine>("PBSignmine");
		static readonly GameData.PBAltar Altars = Table<GameData.PBAltar>("PBAltar");
		static readonly GameData.PBHeroSoul Souls = Table<GameData.PBHeroSoul>("PBHeroSoul");
		static readonly GameData.PBReward Boxes = Table<GameData.PBReward>("PBReward");
		static readonly GameData.PBWishTree Wishes = Table<GameData.PBWishTree>("PBWishTree");
		static readonly GameData.PBLv Levels = Table<GameData.PBLv>("PBLv");
		static readonly GameData.PBFator Factors = Table<GameData.PBFator>("PBFator");
		static readonly GameData.PBItem Items = Table<GameData.PBItem>("PBItem");
		// 道具表里的道具 (货币行之外), 宝藏和许愿从中随机
		static readonly List<GameData.PBItemProperty> BoxItems = Items.itemProperty.FindAll(i => i.ID > 10);
		static readonly GameData.PBUpStars Stars = Table<GameData.PBUpStars>("PBUpStars");
		static readonly GameData.PBHeres Inherits = Table<GameData.PBHeres>("PBHeres");
		static readonly GameData.PBHero Heroes = Table<GameData.PBHero>("PBHero");
		static readonly GameData.PBMap Stages = Table<GameData.PBMap>("PBMap");
		static readonly GameData.PBCoreEquip Cores = Table<GameData.PBCoreEquip>("PBCoreEquip");
		static readonly GameData.PBBelongSkill Belongs = Table<GameData.PBBelongSkill>("PBBelongSkill");
		static readonly GameData.PBSign Signs = Table<GameData.PBSign>("PBSign");
		static readonly GameData.PBHonor Honors = Table<GameData.PBHonor>("PBHonor");
		static readonly GameData.PBMonster Monsters = Table<GameData.PBMonster>("PBMonster");

		static readonly Dictionary<SCActorList, DateTime> Seen = new Dictionary<SCActorList, DateTime>();

		// 花钻石: 钻石不足时不花; 花掉的钻石也记为许愿点
		private static bool Pay(SCLogicUserBase b, int price)
		{
			if (b.stone < price)
			{
				return false;
			}
			b.stone -= price;
			b.wishpoint += price;
			return true;
		}

		// Read where the client reads them (the engine stand-in's StreamingAssets in the checkout).
		static T Table<T>(string name)
		{
			using (System.IO.Stream f = System.IO.File.OpenRead(UnityEngine.Application.streamingAssetsPath + "/PBData/" + name + ".pbd"))
			{
				return ProtoBuf.Serializer.Deserialize<T>(f);
			}
		}

		// Purchases and rewards: the price from the table is paid in gems (errno when short), the goods are
		// added, and the answer's own part is set.
		private static int Buy(SCActorList actor, CS_CMD cmd, CSPackageBody body, SCPackageBody reply)
		{
			SCLogicUserBase b = actor.baseInfo;
			switch (cmd)
			{
				case CS_CMD.CS_REQ_CMD_SHOP_BUY:
				{
					GameData.PBShopProperty goods = Shops.ShopList.Find(g => g.ID == body.shopbuyReq.id);
					if (goods == null || !Pay(b, goods.NowPce * body.shopbuyReq.num))
					{
						return (int)ERRNO.EMRI_LACK_GEM;
					}
					Give(actor, goods.ItemID, body.shopbuyReq.num, new SCActorList());
					OneShopBuy bought = b.shopbuyinfo.oneinfo.Find(g => g.id == goods.ID);
					if (bought == null)
					{
						b.shopbuyinfo.oneinfo.Add(bought = new OneShopBuy { id = goods.ID });
					}
					bought.num += body.shopbuyReq.num;
					break;
				}
				case CS_CMD.CS_REQ_CMD_VIP_GIFT_REQ:
				{
					GameData.PBVipProperty vip = Vips.VipList.Find(v => v.ID == body.vipgiftreq.num);
					OneVipGift gift = b.vipgiftinto.oneinfo.Find(g => g.viplv == body.vipgiftreq.num);
					if (vip == null || vip.ID > b.vip || !Pay(b, vip.Price1))
					{
						return (int)ERRNO.EMRI_LACK_GEM;
					}
					gift.flag = 1;
					Give(actor, vip.Reward, 1, new SCActorList());
					break;
				}
				// 改名: 新手引导里的改名免费 (引导完成时客户端报 NEW_GUIDE_REQ 51, 同它登录时的判断), 之后 100 钻石 (改名页面的价)
				case CS_CMD.CS_REQ_CMD_SET_NAME:
					if (b.newguidenum >= 51 && !Pay(b, 100))
					{
						return (int)ERRNO.EMRI_LACK_GEM;
					}
					break;
				// 祭坛: 免费(冷却已过、今日次数未满)、付费(钻石, 加积分)、积分(第 id 个里程碑, 扣积分)召唤表里的一个英雄或英魂;
				// 英魂和已有的英雄给英魂表的 AddNum 个英魂(flag 4); 英魂兑换: 用英魂表的 UpNum 个换英雄
				case CS_CMD.CS_REQ_CMD_HERO_ALTAR_GET_FREE_HERO:
				case CS_CMD.CS_REQ_CMD_HERO_ALTAR_PAY_HERO:
				case CS_CMD.CS_REQ_CMD_HERO_ALTAR_SCORE_HERO:
				case CS_CMD.CS_REQ_CMD_HERO_CHIPS_TO_HERO:
				{
					int id = body.altarReq.id, heroid;
					reply.altarGetHero = new SCAltarGetHero();
					if (cmd == CS_CMD.CS_REQ_CMD_HERO_CHIPS_TO_HERO)
					{
						GameData.PBHeroSoulProperty soul = Souls.HeroSoulList.Find(h => h.ID == body.altarReq.itemid);
						OneItem owned = actor.itemInfo.itemList.Find(i => i.id == soul.ID && i.flag == 4);
						if (owned == null || owned.num < soul.UpNum)
						{
							return (int)ERRNO.EMRI_ALTAR_HERO_CHIPS_NOT_ENOUGH;
						}
						Take(actor, soul.ID, soul.UpNum);
						heroid = soul.HeroID;
					}
					else
					{
						GameData.PBAltarProperty altar = Altars.AltarList.Find(a => a.ID == (cmd == CS_CMD.CS_REQ_CMD_HERO_ALTAR_SCORE_HERO ? id + 3 : id));
						OneHeroAltar state = b.altar.onealter[(id - 1) % 3];
						if (cmd == CS_CMD.CS_REQ_CMD_HERO_ALTAR_GET_FREE_HERO)
						{
							if (state.cd > 0 || state.accepttimes >= altar.DayNum)
							{
								return (int)ERRNO.EMRI_DAY_FREE_TIMES_NOT_ENOUGH;
							}
							state.cd = altar.IvlTime / 1000;
							state.accepttimes++;
						}
						else if (cmd == CS_CMD.CS_REQ_CMD_HERO_ALTAR_PAY_HERO)
						{
							if (!Pay(b, altar.Diamond))
							{
								return (int)ERRNO.EMRI_LACK_GEM;
							}
							b.altar.heroscore += altar.AddScore;
						}
						else if ((b.altar.heroscore -= altar.ScoreLen) < 0)
						{
							b.altar.heroscore += altar.ScoreLen;
							return (int)ERRNO.EMRI_ALTAR_SCORE_NOT_ENOUGH;
						}
						string[] heroes = altar.HeroArr.Split('|', StringSplitOptions.RemoveEmptyEntries);
						heroid = int.Parse(heroes[new Random().Next(heroes.Length)]);
					}
					GameData.PBHeroSoulProperty same = Souls.HeroSoulList.Find(h => h.HeroID == heroid || h.ID == heroid);
					if (cmd != CS_CMD.CS_REQ_CMD_HERO_CHIPS_TO_HERO && same != null && (same.ID == heroid || actor.heroInfo.heroList.Exists(h => h.itemid == heroid)))
					{
						Give(actor, same.ID, same.AddNum, new SCActorList());
						reply.altarGetHero.ishero = 1;
						reply.altarGetHero.hero = new OneHero { itemid = same.ID };
						break;
					}
					Give(actor, heroid, 1, new SCActorList());
					reply.altarGetHero.hero = actor.heroInfo.heroList[actor.heroInfo.heroList.Count - 1];
					break;
				}
				// 买体力(120点)、买金币(等级×系数36+系数37), 各50钻石, 每日次数按VIP表
				case CS_CMD.CS_REQ_CMD_ADD_HP:
				case CS_CMD.CS_REQ_CMD_ADD_MONEY_REQ:
				{
					bool hp = cmd == CS_CMD.CS_REQ_CMD_ADD_HP;
					GameData.PBVipProperty vip = Vips.VipList.Find(v => v.ID == b.vip);
					if ((hp ? b.buyhpnum : b.buymoneynum) >= (hp ? vip.Physical : vip.Money))
					{
						return (int)ERRNO.EMRI_ADD_MONEY_LIMIT;
					}
					if (!Pay(b, 50))
					{
						return (int)ERRNO.EMRI_LACK_GEM;
					}
					if (hp)
					{
						b.hp += body.setActorReq.hp;
						b.buyhpnum++;
						break;
					}
					b.coin += (int)(Factors.fatoritem.Find(f => f.ID == 36).RatioVal * Level(b) + Factors.fatoritem.Find(f => f.ID == 37).RatioVal);
					b.buymoneynum++;
					break;
				}
				// 宝藏: 钻石开1次/10次(价格、积分取自宝藏表), 或积分宝箱(第 boxType 个里程碑); 每次得道具表里随机一件道具;
				// 许愿: 用许愿点(许愿表的第 num 档)得一件, 之后冷却
				case CS_CMD.CS_REQ_CMD_OPEN_BOX_REQ:
				case CS_CMD.CS_REQ_CMD_WISH_TREE_REQ:
				{
					int draws = 1;
					if (cmd == CS_CMD.CS_REQ_CMD_WISH_TREE_REQ)
					{
						GameData.PBWishTreeProperty tree = Wishes.PBWishTreeList[0];
						int cost = int.Parse(tree.Point.Split('|')[body.wishreq.num]);
						if (b.wishnum >= tree.Number || b.wishlefttime > 0 || b.wishpoint < cost)
						{
							return (int)ERRNO.EMRI_ACT_VAL_NO_ENOUGH;
						}
						b.wishpoint -= cost;
						b.wishnum++;
						b.wishlefttime = b.wishnum < tree.Number ? tree.CD : 0;
					}
					else if (body.openboxreq.openType == 1)
					{
						GameData.PBRewardProperty box = Boxes.RewardList.Find(r => r.ID == body.openboxreq.boxType);
						draws = body.openboxreq.opennum == 2 ? 10 : 1;
						if (!Pay(b, draws == 1 ? box.Diamond1 : box.Diamond2))
						{
							return (int)ERRNO.EMRI_LACK_GEM;
						}
						b.openboxpoint += box.AddScore * draws;
					}
					else if (b.openboxpoint < Boxes.RewardList.Find(r => r.ID == body.openboxreq.boxType + 3).ScoreLen)
					{
						return (int)ERRNO.EMRI_ALTAR_SCORE_NOT_ENOUGH;
					}
					reply.actorList = new SCActorList { uid = actor.uid };
					for (int n = 0; n < draws; n++)
					{
						Give(actor, BoxItems[new Random().Next(BoxItems.Count)].ID, 1, reply.actorList);
					}
					break;
				}
				// 小游戏: 还有次数才给捡到的金币钻石, 用掉一次
				case CS_CMD.CS_REQ_CMD_GAME_ADD_MONEY_REQ:
				{
					CSGameAddMoney game = body.gameaddmoney;
					if (b.gamenum <= 0)
					{
						return (int)ERRNO.EMRI_BATTLE_GET_COIN_INVALID;
					}
					b.coin += game.gold;
					b.stone += game.diamond;
					b.gamenum--;
					break;
				}
				// 签到: 今天的第 pos 格(1-6)
				case CS_CMD.CS_REQ_CMD_SIGN_IN_RECORD:
				{
					SignInInfo sign = b.signininfo;
					reply.signinpos = new SCSignInPos { pos = new Random().Next(1, 7) };
					OneSignInItem got = sign.onedayinfo[sign.nowsignnum].oneiteminfo[reply.signinpos.pos - 1];
					Give(actor, got.itemid, got.itemnun, new SCActorList());
					// 连签奖励(签到表第 firstsigninnum 行), 共5次
					if (sign.nowsignnum >= sign.firstsigninnum && sign.firstsigninnum < 5)
					{
						string[] reward = Records.RecordList[sign.firstsigninnum++].Reward.Split('|')[0].Split(':');
						Give(actor, int.Parse(reward[0]), int.Parse(reward[1]), new SCActorList());
					}
					sign.signinflag = 1;
					sign.nowsignnum = (sign.nowsignnum + 1) % 5;
					break;
				}
			}
			return 0;
		}

		// flag: 1 英雄, 2 技能, 4 装备, 8 符文, 16 道具, 256 基础信息
		private static SCActorList Parts(SCActorList actor, int flag)
		{
			SCActorList parts = new SCActorList();
			parts.uid = actor.uid;
			parts.heroInfo = (flag & 1) != 0 ? actor.heroInfo : null;
			parts.skillInfo = (flag & 2) != 0 ? actor.skillInfo : null;
			parts.equipInfo = (flag & 4) != 0 ? actor.equipInfo : null;
			parts.signInfo = (flag & 8) != 0 ? actor.signInfo : null;
			parts.itemInfo = (flag & 16) != 0 ? actor.itemInfo : null;
			parts.baseInfo = (flag & 256) != 0 ? actor.baseInfo : null;
			return parts;
		}

		// The requests that set a value of the player's state.
		private static void Change(SCActorList actor, CS_CMD cmd, CSPackageBody body)
		{
			switch (cmd)
			{
				case CS_CMD.CS_REQ_CMD_SET_NAME:
					actor.baseInfo.name = body.setActorReq.name;
					break;
				case CS_CMD.CS_REQ_CMD_SET_HEADRESOURCE:
					actor.baseInfo.resid = body.setActorReq.resid;
					break;
				case CS_CMD.CS_REQ_CMD_NEW_GUIDE_REQ:
					actor.baseInfo.newguidenum = body.newguidereq.num;
					break;
				case CS_CMD.CS_REQ_CMD_FUNCTION_GUIDE_REQ:
				{
					if (actor.baseInfo.funguide == null)
					{
						actor.baseInfo.funguide = new SCFunctionGuide();
					}
					OneGuide guide = actor.baseInfo.funguide.oneguide.Find(g => g.type == body.functionguide.type);
					if (guide == null)
					{
						guide = new OneGuide { type = body.functionguide.type };
						actor.baseInfo.funguide.oneguide.Add(guide);
					}
					guide.num = body.functionguide.num;
					break;
				}
				// GM工具: 给道具 itemid × num
				case CS_CMD.CS_REQ_CMD_GM_CMD_REQ:
					Give(actor, body.gmcmd.itemid, body.gmcmd.num, new SCActorList());
					break;
				// 重置关卡的挑战次数, 花关卡表的ResetCost钻石
				case CS_CMD.CS_REQ_CMD_RESET_ATTACK_TIMES:
					if (Pay(actor.baseInfo, Stages.MapList.Find(m => m.ID == body.resetReq.bid).ResetCost))
					{
						OneAttack attack = Attack(actor, body.resetReq.bid);
						attack.attacktimes = 0;
						attack.resettimes++;
					}
					break;
				case CS_CMD.CS_REQ_CMD_CHANGE_POSITION:
					actor.baseInfo.position.Clear();
					actor.baseInfo.position.AddRange(body.positionChangeReq.position);
					break;
				// 穿戴/卸下: 英雄的第pos格换成新的(卸下为0); 装备、技能、符文的 flag 是穿戴它的英雄id, 0为未穿戴
				case CS_CMD.CS_REQ_CMD_EQUIP_WEAR:
					Wear(actor, actor.equipInfo.equipList, body.equipWearReq.id, "equip" + body.equipWearReq.pos, body.equipWearReq.equipid);
					break;
				case CS_CMD.CS_REQ_CMD_SKILL_WEAR:
				case CS_CMD.CS_REQ_CMD_SKILL_TAKE_OFF_REQ:
					Wear(actor, actor.skillInfo.skillList, body.skillWearReq.id, "skill" + body.skillWearReq.pos, cmd == CS_CMD.CS_REQ_CMD_SKILL_WEAR ? body.skillWearReq.skillid : 0);
					break;
				case CS_CMD.CS_REQ_CMD_SIGN_WEAR:
					Wear(actor, actor.signInfo.signList, body.signOpReq.id, "sign" + body.signOpReq.pos, body.signOpReq.sign.id);
					break;
				// 直接摘下(takeoff 1)的符文毁掉; 用镊子(2)摘下的留下, 用掉一个镊子 1400037
				case CS_CMD.CS_REQ_CMD_SIGN_TAKE_OFF:
				{
					object worn = typeof(OneHero).GetProperty("sign" + body.signOpReq.pos).GetValue(actor.heroInfo.heroList.Find(h => h.id == body.signOpReq.id));
					Wear(actor, actor.signInfo.signList, body.signOpReq.id, "sign" + body.signOpReq.pos, 0);
					if (body.signOpReq.takeoff == 1)
					{
						actor.signInfo.signList.RemoveAll(g => g.id == (int)worn);
					}
					else
					{
						Take(actor, 1400037, 1);
					}
					break;
				}
				// 卖出: 得客户端显示的金币
				case CS_CMD.CS_REQ_CMD_EQUIP_SELL:
					actor.baseInfo.coin += SellPrice(actor.equipInfo.equipList.Find(e => e.id == body.equipOpReq.id));
					actor.equipInfo.equipList.RemoveAll(e => e.id == body.equipOpReq.id);
					break;
				// 升星 num 步: 每步用掉该星级的星辰碎片(AddStar)得 AddExp 点经验, 用小/大星石的一步得2/3倍; 经验满 StarExp 升一星
				case CS_CMD.CS_REQ_CMD_HERO_UPGRADE_STAR:
				{
					OneHero hero = actor.heroInfo.heroList.Find(h => h.id == body.heroOpReq.id);
					GameData.PBUpStarsProperty row = Stars.UpStarsList.Find(r => r.ID == Heroes.heroList.Find(x => x.ID == hero.itemid).Quality);
					int steps = Math.Max(1, body.heroOpReq.num);
					int exp = steps * row.AddExp;
					foreach (OneItem stone in body.heroOpReq.item)
					{
						Take(actor, stone.id, stone.num);
						exp += stone.num * row.AddExp * (stone.id == 1400010 ? 2 : 1);
					}
					actor.baseInfo.starchip -= steps * int.Parse(row.AddStar.Split('|')[hero.starlv]);
					hero.starexp += exp;
					int need = int.Parse(row.StarExp.Split('|')[hero.starlv]);
					if (hero.starexp >= need)
					{
						hero.starlv++;
						hero.starexp -= need;
					}
					break;
				}
				// 符文升级: 1 为英雄的天赋符文 (英魂已付, 见 Spend), 2 为所选符文
				case CS_CMD.CS_REQ_CMD_SIGN_UPGRADE:
					if (body.signOpReq.type == 1)
					{
						actor.heroInfo.heroList.Find(h => h.id == body.signOpReq.id).signlv++;
					}
					else
					{
						// 用掉 BaseSign × CostRide^lv 熔炼值 (存为十倍)
						OneSign sign = actor.signInfo.signList.Find(g => g.id == body.signOpReq.sign.id);
						GameData.PBSignProperty row = Signs.SignList.Find(r => r.ID == sign.itemid);
						actor.baseInfo.smeltnum -= (int)(row.BaseSign * Math.Pow(row.CostRide, sign.lv)) * 10;
						sign.lv++;
					}
					break;
				// 换核心装备 / 羁绊技能: 四格各从核心装备表 / 羁绊技能表里随机取一个, 用掉一个 1400001 / 1400002
				case CS_CMD.CS_REQ_CMD_HERO_CHANGE_CORE:
				case CS_CMD.CS_REQ_CMD_HERO_CHANGE_BELONG:
				{
					bool core = cmd == CS_CMD.CS_REQ_CMD_HERO_CHANGE_CORE;
					OneHero hero = actor.heroInfo.heroList.Find(h => h.id == body.heroOpReq.id);
					for (int i = 1; i <= 4; i++)
					{
						typeof(OneHero).GetProperty((core ? "core" : "belong") + i).SetValue(hero, core ? Cores.CoreEquipList[new Random().Next(Cores.CoreEquipList.Count)].ID : Belongs.BelongSkillList[new Random().Next(Belongs.BelongSkillList.Count)].ID);
					}
					Take(actor, core ? 1400001 : 1400002, 1);
					break;
				}
				// 传承: 按传承表 pos 一行, 选中英雄全部等级经验的 ExpInherit%、星级经验的 StarsInherit% 传给要升级的英雄 (同客户端传承页的计算),
				// SignInherit 时它佩戴的符文也传过去; 它和它穿着的装备、技能被吞噬, 用掉一个传承道具
				case CS_CMD.CS_REQ_CMD_HERO_INHERIT:
				{
					OneHero to = actor.heroInfo.heroList.Find(h => h.id == body.heroInheritReq.id);
					OneHero from = actor.heroInfo.heroList.Find(h => h.id == body.heroInheritReq.inheritid);
					Take(actor, 1400028 + body.heroInheritReq.pos, 1);
					GameData.PBHeresProperty share = Inherits.HeresList.Find(r => r.ID == body.heroInheritReq.pos);
					GameData.PBHeroItem fromRow = Heroes.heroList.Find(h => h.ID == from.itemid), toRow = Heroes.heroList.Find(h => h.ID == to.itemid);
					int exp = from.exp, starexp = from.starexp;
					for (int k = 1; k < from.lv; k++)
					{
						exp += (int)(Math.Pow(k, fromRow.ExpA / 10f) + k * fromRow.ExpB + fromRow.ExpC);
					}
					string[] cost = Stars.UpStarsList.Find(r => r.ID == fromRow.Quality).StarExp.Split('|');
					for (int x = 0; x < from.starlv; x++)
					{
						starexp += int.Parse(cost[x]);
					}
					HeroExp(actor, to, (int)(share.ExpInherit / 100.0f * exp));
					to.starexp += (int)(share.StarsInherit / 100.0f * starexp);
					cost = Stars.UpStarsList.Find(r => r.ID == toRow.Quality).StarExp.Split('|');
					while (to.starlv < cost.Length - 1 && to.starlv < toRow.Starlimit && int.Parse(cost[to.starlv]) <= to.starexp)
					{
						to.starexp -= int.Parse(cost[to.starlv]);
						to.starlv++;
					}
					for (int i = 1; i <= 6 && share.SignInherit > 0; i++)
					{
						int sign = (int)typeof(OneHero).GetProperty("sign" + i).GetValue(from);
						if (sign != 0)
						{
							Wear(actor, actor.signInfo.signList, to.id, "sign" + i, sign);
						}
					}
					actor.heroInfo.heroList.Remove(from);
					actor.equipInfo.equipList.RemoveAll(e => e.flag == from.id);
					actor.skillInfo.skillList.RemoveAll(k => k.flag == from.id);
					break;
				}
			}
		}

		private static int nextPart = 1;

		// 给 itemid × num: 货币(1金币 2钻石 3星辰碎片 4熔炼值 5经验 6体力 7VIP经验 8荣誉 9掠夺点 10竞技经验)、英雄(100xxxx)、装备(11xxxxx, 品质随机)、技能(13xxxxx)、符文(18xxxxx)按件给,
		// 其余按堆叠: 道具(14xxxxx, flag 1)、装备碎片(15xxxxx, 2)、技能碎片(16xxxxx, 3)、英魂(17xxxxx, 4)、符文碎片(19xxxxx, 5); 给到的货币、装备、技能、道具记进 gained
		private static void Give(SCActorList actor, int itemid, int num, SCActorList gained)
		{
			switch (itemid)
			{
				case 1: actor.baseInfo.coin += num; break;
				case 2: actor.baseInfo.stone += num; break;
				case 3: actor.baseInfo.starchip += num; break;
				case 4: actor.baseInfo.smeltnum += num; break;
				case 5: AddExp(actor.baseInfo, num); break;
				case 6: actor.baseInfo.hp += num; break;
				case 7:
					// VIP 等级随 VIP 经验: 达到的最后一级的 Diamond, 同客户端 (InLandCommonFuc.ChangeVIPByExp)
					actor.baseInfo.vipexp += num;
					actor.baseInfo.vip = Vips.VipList.FindLast(v => v.Diamond <= actor.baseInfo.vipexp).ID;
					break;
				case 8: actor.baseInfo.sportbase.honor += num; break;
				case 9: actor.baseInfo.chiprobinfo.robpoint += num; break;
				case 10: actor.baseInfo.sportbase.sportexp += num; break;
			}
			if (itemid <= 10)
			{
				// 回复里货币也列在道具里: 开箱子、宝藏、许愿的页面按 id (1 金币、2 钻石…) 加到玩家的数上
				(gained.itemInfo = gained.itemInfo ?? new SCLogicItemInfo()).itemList.Add(new OneItem { id = itemid, itemid = itemid, num = num });
				return;
			}
			if (itemid >= 1800000 && itemid < 1900000)
			{
				for (int n = 0; n < num; n++)
				{
					actor.signInfo.signList.Add(new OneSign { id = nextPart++, itemid = itemid, lv = 1 });
				}
				return;
			}
			for (int n = 0; n < num && itemid < 1400000; n++)
			{
				if (itemid < 1100000)
				{
					// 三个天赋技能是英雄表的 Skill2..Skill4
					OneHero hero = new OneHero { id = nextPart++, itemid = itemid, lv = 1, starlv = 1 };
					GameData.PBHeroItem row = Heroes.heroList.Find(h => h.ID == itemid);
					foreach (int gift in new[] { row.Skill2, row.Skill3, row.Skill4 })
					{
						hero.skill.Add(new OneSkill { id = nextPart++, itemid = gift, skilllv = 1 });
					}
					actor.heroInfo.heroList.Add(hero);
				}
				else if (itemid < 1300000)
				{
					OneEquip equip = new OneEquip { id = nextPart++, itemid = itemid, iplanx = new Random().Next(101) };
					actor.equipInfo.equipList.Add(equip);
					(gained.equipInfo = gained.equipInfo ?? new SCLogicEquipInfo()).equipList.Add(equip);
				}
				else
				{
					OneSkill skill = new OneSkill { id = nextPart++, itemid = itemid, skilllv = 1 };
					actor.skillInfo.skillList.Add(skill);
					(gained.skillInfo = gained.skillInfo ?? new SCLogicSkillInfo()).skillList.Add(skill);
				}
			}
			if (itemid < 1400000)
			{
				return;
			}
			int flag = itemid < 1500000 ? 1 : itemid < 1600000 ? 2 : itemid < 1700000 ? 3 : itemid < 1800000 ? 4 : 5;
			OneItem item = actor.itemInfo.itemList.Find(i => i.id == itemid);
			if (item == null)
			{
				item = new OneItem { id = itemid, itemid = itemid, flag = flag };
				actor.itemInfo.itemList.Add(item);
			}
			item.num += num;
			(gained.itemInfo = gained.itemInfo ?? new SCLogicItemInfo()).itemList.Add(new OneItem { id = itemid, itemid = itemid, num = num, flag = flag });
			// 装备、技能碎片: 它合成的装备、技能的拼合记录, 每得一块加一次拼合次数, 重新计时 (品质 1-4 的 12/24/48/72 小时里不得残片减一次, 同客户端)
			GameData.PBEquipChipProperty equipChip = EquipChips.EquipChipList.Find(c => c.ID == itemid);
			GameData.PBSkillChipProperty skillChip = SkillChips.SkillChipList.Find(c => c.ID == itemid);
			if (equipChip != null || skillChip != null)
			{
				int made = equipChip != null ? equipChip.CngEquip : skillChip.CngSkill;
				int quality = equipChip != null ? Equips.equipitem.Find(e => e.ID == made).Quality : Skills.skillList.Find(k => k.ID == made).Type;
				ChipRobItemInfo record = actor.baseInfo.chiprobinfo.robiteminfo.Find(r => r.id == made);
				if (record == null)
				{
					actor.baseInfo.chiprobinfo.robiteminfo.Add(record = new ChipRobItemInfo { id = made, flag = flag });
				}
				record.comnum += num;
				record.lastcleantime = new[] { 12, 24, 48, 72 }[Math.Min(Math.Max(quality, 1), 4) - 1] * 3600;
			}
		}

		// 用掉道具; 没有这个道具时 item 为 null, 请求作废 (见 Answer)
		private static void Take(SCActorList actor, int itemid, int num)
		{
			OneItem item = actor.itemInfo.itemList.Find(i => i.id == itemid);
			if ((item.num -= num) <= 0)
			{
				actor.itemInfo.itemList.Remove(item);
			}
		}

		private static void Wear(SCActorList actor, System.Collections.IList parts, int heroid, string slot, int id)
		{
			OneHero hero = actor.heroInfo.heroList.Find(h => h.id == heroid);
			PropertyInfo p = typeof(OneHero).GetProperty(slot);
			int old = (int)p.GetValue(hero);
			// 别的英雄穿着的, 从他身上脱下
			foreach (OneHero other in actor.heroInfo.heroList)
			{
				if (id != 0 && (int)p.GetValue(other) == id)
				{
					p.SetValue(other, 0);
				}
			}
			foreach (dynamic part in parts)
			{
				if (part.id == old || part.id == id)
				{
					part.flag = part.id == id ? heroid : 0;
				}
			}
			p.SetValue(hero, id);
		}

		// 该关的记录(章节 → 难度 → 关卡), 没有就加上
		private static OneAttack Attack(SCActorList actor, int bid)
		{
			GameData.PBMapProperty stage = Stages.MapList.Find(m => m.ID == bid);
			OneBattle chapter = actor.baseInfo.battle.battle.Find(c => c.bid == stage.Seat);
			if (chapter == null)
			{
				actor.baseInfo.battle.battle.Add(chapter = new OneBattle { bid = stage.Seat });
			}
			OneBattleType type = chapter.battleType.Find(t => t.type == stage.Difficulty);
			if (type == null)
			{
				chapter.battleType.Add(type = new OneBattleType { type = stage.Difficulty });
			}
			OneAttack attack = type.attack.Find(a => a.bid == bid);
			if (attack == null)
			{
				type.attack.Add(attack = new OneAttack { bid = bid });
			}
			return attack;
		}

		// The reply of a request that answers with only what it changed: a used or opened item answers with what
		// it held ("id:num|" in the item table), a hero operation with that hero (the client reads heroList[0]).
		private static SCActorList Part(SCActorList actor, CS_CMD cmd, CSPackageBody body, SCPackageBody reply)
		{
			// 融合、熔炼用掉所选符文和碎片; 融合得一个同类的新符文
			if (cmd == CS_CMD.CS_REQ_CMD_SIGN_FUSE || cmd == CS_CMD.CS_REQ_CMD_SIGN_SMELT)
			{
				foreach (OneItem chip in body.signReq.item)
				{
					Take(actor, chip.id, chip.num);
					// 熔炼得每块碎片的 Exchange 熔炼值 (存为十倍), 同客户端
					if (cmd == CS_CMD.CS_REQ_CMD_SIGN_SMELT)
					{
						actor.baseInfo.smeltnum += (int)(SignChips.SignChipList.Find(c => c.ID == chip.id).Exchange * chip.num * 10);
					}
				}
				foreach (OneSign used in body.signReq.sign)
				{
					// 熔炼得 Exchange × 等级 熔炼值 (存为十倍)
					OneSign own = actor.signInfo.signList.Find(g => g.id == used.id);
					if (cmd == CS_CMD.CS_REQ_CMD_SIGN_SMELT && own != null)
					{
						actor.baseInfo.smeltnum += Signs.SignList.Find(r => r.ID == own.itemid).Exchange * own.lv * 10;
					}
					actor.signInfo.signList.RemoveAll(g => g.id == used.id);
				}
				if (cmd == CS_CMD.CS_REQ_CMD_SIGN_FUSE && body.signReq.sign.Count > 0)
				{
					reply.opSign = new SCOpSign { sign = new OneSign { id = nextPart++, itemid = body.signReq.sign[0].itemid, lv = 1 } };
					actor.signInfo.signList.Add(reply.opSign.sign);
				}
				return null;
			}
			// 技能升级 (金币已付, 见 Spend): 成功率同客户端, 每个所选技能 UpPro × 其等级 × 10 / (该类的系数 × 等级) 取整后相加 (%), 随机;
			// 所选技能成败都用掉 (客户端也都去掉); 回答该技能 (天赋技能: 该英雄, 其 skill[0] 为该技能), 失败时等级不变
			if (cmd == CS_CMD.CS_REQ_CMD_SKILL_UPGRADE || cmd == CS_CMD.CS_REQ_CMD_BIND_SKILL_UPGRADE)
			{
				CSBindSkillOpReq bind = body.bindskillOpReq;
				List<OneSkill> used = bind != null ? bind.skill : body.skillOpReq.skill;
				OneSkill skill = Upgraded(actor, body);
				int rate = 0;
				foreach (OneSkill u in used)
				{
					OneSkill own = actor.skillInfo.skillList.Find(k => k.id == u.id);
					rate += (int)(Skills.skillList.Find(k => k.ID == own.itemid).UpPro * own.skilllv * 10 / (SkillRatio(skill.itemid) * skill.skilllv));
				}
				actor.skillInfo.skillList.RemoveAll(k => used.Exists(u => u.id == k.id));
				SCActorList upgraded = new SCActorList { uid = actor.uid, baseInfo = actor.baseInfo, skillInfo = new SCLogicSkillInfo(), heroInfo = new SCLogicHeroInfo() };
				if (bind == null)
				{
					upgraded.skillInfo.skillList.Add(skill);
				}
				else
				{
					OneHero hero = actor.heroInfo.heroList.Find(h => h.id == bind.id);
					upgraded.heroInfo.heroList.Add(new OneHero { id = hero.id, itemid = hero.itemid });
					upgraded.heroInfo.heroList[0].skill.Add(skill);
				}
				if (new Random().Next(100) < rate)
				{
					skill.skilllv++;
				}
				return upgraded;
			}
			if (cmd == CS_CMD.CS_REQ_CMD_ITEM_USE || cmd == CS_CMD.CS_REQ_CMD_ITEM_OPEN)
			{
				SCActorList gained = new SCActorList { uid = actor.uid };
				int num = Math.Max(1, body.itemOpReq.num);
				GameData.PBItemProperty row = Items.itemProperty.Find(i => i.ID == body.itemOpReq.id);
				// 要钥匙的宝箱 (Type 3) 每开一个用掉一把
				if (row != null && row.Type == 3)
				{
					Take(actor, row.OpnNeed, num);
				}
				Take(actor, body.itemOpReq.id, num);
				foreach (string one in (row == null ? "" : row.Contain ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string[] pair = one.Split(':');
					Give(actor, int.Parse(pair[0]), int.Parse(pair[1]) * num, gained);
				}
				return gained;
			}
			CSHeroOpReq op = body.heroOpReq;
			if (op == null)
			{
				return null;
			}
			SCActorList part = new SCActorList { uid = actor.uid, baseInfo = actor.baseInfo, heroInfo = new SCLogicHeroInfo() };
			part.heroInfo.heroList.AddRange(actor.heroInfo.heroList.FindAll(h => h.id == op.id));
			return part;
		}
	}
}
