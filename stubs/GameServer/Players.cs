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
	public class Players
	{
		class Account
		{
			public string password;
			public int lastsvr;
			public int chosen;
			public Dictionary<int, int> roles = new Dictionary<int, int>();
		}

		class Role
		{
			public Account account;
			public int svrid;
			public SCActorList actor;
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
			// 战斗的掉落: 替身不掉落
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
				case CS_CMD.CS_REQ_CMD_BEFORE_CHOSE_SVR:
				{
					Account account;
					accounts.TryGetValue(body.userSvrListReq.user ?? "", out account);
					reply.body.beforechoosesvr = new SCBeforeChooseSvr();
					reply.body.beforechoosesvr.svr = LastSvr(account);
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
					Change(role.actor, request.head.cmd, body);
					reply.body.actorList = Part(role.actor, request.head.cmd, body) ?? role.actor;
					string list;
					if (Lists.TryGetValue(request.head.cmd, out list))
					{
						// 这些列表(邮件、排行、竞技场对手...)替身不保存, 回答为空
						PropertyInfo part = typeof(SCPackageBody).GetProperty(list);
						part.SetValue(reply.body, Activator.CreateInstance(part.PropertyType));
					}
					break;
			}
			reply.head.errno = errno;
			return reply;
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
			actor.baseInfo.name = string.Empty;
			actor.baseInfo.battle = new Battle();
			actor.itemInfo = new SCLogicItemInfo();
			actor.equipInfo = new SCLogicEquipInfo();
			actor.skillInfo = new SCLogicSkillInfo();
			actor.heroInfo = new SCLogicHeroInfo();
			actor.signInfo = new SCLogicSignInfo();
			return actor;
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
				// GM工具: 给道具 itemid × num; 英雄(100xxxx)、装备(111xxxx)、技能(130xxxx)按件给
				case CS_CMD.CS_REQ_CMD_GM_CMD_REQ:
				{
					for (int n = 0; n < body.gmcmd.num && body.gmcmd.itemid < 1400000; n++)
					{
						int id = nextPart++, itemid = body.gmcmd.itemid;
						if (itemid < 1100000) actor.heroInfo.heroList.Add(new OneHero { id = id, itemid = itemid, lv = 1, starlv = 1 });
						else if (itemid < 1300000) actor.equipInfo.equipList.Add(new OneEquip { id = id, itemid = itemid, iplanx = 100 });
						else actor.skillInfo.skillList.Add(new OneSkill { id = id, itemid = itemid, skilllv = 1 });
					}
					if (body.gmcmd.itemid < 1400000)
					{
						break;
					}
					OneItem item = actor.itemInfo.itemList.Find(i => i.id == body.gmcmd.itemid && i.flag == 1);
					if (item == null)
					{
						item = new OneItem { id = body.gmcmd.itemid, itemid = body.gmcmd.itemid, flag = 1 };
						actor.itemInfo.itemList.Add(item);
					}
					item.num += body.gmcmd.num;
					break;
				}
				case CS_CMD.CS_REQ_CMD_CHANGE_POSITION:
					actor.baseInfo.position.Clear();
					actor.baseInfo.position.AddRange(body.positionChangeReq.position);
					break;
				// 穿戴/卸下: 英雄的第pos格换成新的(卸下为0), 旧的 flag 归0, 新的为1
				case CS_CMD.CS_REQ_CMD_EQUIP_WEAR:
					Wear(actor, actor.equipInfo.equipList, body.equipWearReq.id, "equip" + body.equipWearReq.pos, body.equipWearReq.equipid);
					break;
				case CS_CMD.CS_REQ_CMD_SKILL_WEAR:
				case CS_CMD.CS_REQ_CMD_SKILL_TAKE_OFF_REQ:
					Wear(actor, actor.skillInfo.skillList, body.skillWearReq.id, "skill" + body.skillWearReq.pos, cmd == CS_CMD.CS_REQ_CMD_SKILL_WEAR ? body.skillWearReq.skillid : 0);
					break;
				case CS_CMD.CS_REQ_CMD_SIGN_WEAR:
				case CS_CMD.CS_REQ_CMD_SIGN_TAKE_OFF:
					Wear(actor, actor.signInfo.signList, body.signOpReq.id, "sign" + body.signOpReq.pos, cmd == CS_CMD.CS_REQ_CMD_SIGN_WEAR ? body.signOpReq.sign.id : 0);
					break;
				case CS_CMD.CS_REQ_CMD_EQUIP_SELL:
					actor.equipInfo.equipList.RemoveAll(e => e.id == body.equipOpReq.id);
					break;
				// 用掉的道具: 使用/开启的 num 个, 升星的星石
				case CS_CMD.CS_REQ_CMD_ITEM_USE:
				case CS_CMD.CS_REQ_CMD_ITEM_OPEN:
					Take(actor, body.itemOpReq.id, Math.Max(1, body.itemOpReq.num));
					break;
				case CS_CMD.CS_REQ_CMD_HERO_UPGRADE_STAR:
				{
					OneHero hero = actor.heroInfo.heroList.Find(h => h.id == body.heroOpReq.id);
					foreach (OneItem stone in body.heroOpReq.item)
					{
						Take(actor, stone.id, stone.num);
						hero.starexp += stone.num;
					}
					break;
				}
			}
		}

		private static int nextPart = 1;

		private static void Take(SCActorList actor, int itemid, int num)
		{
			OneItem item = actor.itemInfo.itemList.Find(i => i.id == itemid);
			if (item != null && (item.num -= num) <= 0)
			{
				actor.itemInfo.itemList.Remove(item);
			}
		}

		private static void Wear(SCActorList actor, System.Collections.IList parts, int heroid, string slot, int id)
		{
			OneHero hero = actor.heroInfo.heroList.Find(h => h.id == heroid);
			PropertyInfo p = typeof(OneHero).GetProperty(slot);
			int old = (int)p.GetValue(hero);
			foreach (dynamic part in parts)
			{
				if (part.id == old || part.id == id)
				{
					part.flag = part.id == id ? 1 : 0;
				}
			}
			p.SetValue(hero, id);
		}

		// The reply of a request that changes one hero: the client reads heroInfo.heroList[0] as that hero.
		private static SCActorList Part(SCActorList actor, CS_CMD cmd, CSPackageBody body)
		{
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
