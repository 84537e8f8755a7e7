// Stands in for the game servers' battle results: what a stage, level boss, arena or land-war fight costs and gives.
using System;
using System.Collections.Generic;
using System.Linq;
using lolprotocol;

namespace GameServer
{
	public partial class Players
	{
		static readonly GameData.PBSport Sports = Table<GameData.PBSport>("PBSport");
		static readonly GameData.PBSportLv SportLvs = Table<GameData.PBSportLv>("PBSportLv");
		static readonly GameData.PBSportGift SportGifts = Table<GameData.PBSportGift>("PBSportGift");
		static readonly GameData.PBLevy Levies = Table<GameData.PBLevy>("PBLevy");
		static readonly GameData.PBLevyReward LevyRewards = Table<GameData.PBLevyReward>("PBLevyReward");

		// 竞技场每日挑战次数 (竞技场页面的 challengeNum_total)
		const int SportTimes = 10;

		// 距上次请求经过的秒数: 祭坛、许愿、时光酒馆、荣誉商城的冷却按它走
		private void Tick(Role self)
		{
			SCLogicUserBase b = self.actor.baseInfo;
			DateTime last;
			int passed = 0;
			lock (Seen)
			{
				if (Seen.TryGetValue(self.actor, out last))
				{
					passed = (int)(DateTime.Now - last).TotalSeconds;
				}
				else
				{
					last = DateTime.Now;
				}
				Seen[self.actor] = last.AddSeconds(passed);
			}
			b.altar.onealter.ForEach(a => a.cd = Math.Max(0, a.cd - passed));
			b.wishlefttime = Math.Max(0, b.wishlefttime - passed);
			b.startree.pickcd = Math.Max(0, b.startree.pickcd - passed);
			b.startree.questcd = Math.Max(0, b.startree.questcd - passed);
			self.honors.ForEach(h => h.cd = Math.Max(0, h.cd - passed));
			self.tavern.ForEach(t => t.cdtime -= passed);
			self.tavern.RemoveAll(t => t.cdtime <= 0);
			if ((Trade(self).lefttime -= passed) <= 0)
			{
				Reprice(self.trade);
			}
			self.trade.freelefttime = Math.Max(1, self.trade.freelefttime - passed);
		}

		// 玩家等级: 经验不到该级 AddExp 的第一级, 满级为表的最后一级
		private static int Level(SCLogicUserBase b)
		{
			int lv = Levels.lvList.FindIndex(l => b.exp < l.AddExp) + 1;
			return lv == 0 ? Levels.lvList.Count : lv;
		}

		// 玩家加经验: 每升一级加 10 体力, 同客户端
		private static void AddExp(SCLogicUserBase b, int exp)
		{
			int before = Level(b);
			b.exp += exp;
			b.hp += (Level(b) - before) * 10;
		}

		// 英雄加经验, 同客户端: 每级所需 lv^(ExpA/10) + lv*ExpB + ExpC, 等级不超过玩家等级的三倍
		private static void HeroExp(SCActorList actor, OneHero hero, int exp)
		{
			GameData.PBHeroItem row = Heroes.heroList.Find(h => h.ID == hero.itemid);
			hero.exp += exp;
			while (hero.lv < 3 * Level(actor.baseInfo))
			{
				int need = (int)(Math.Pow(hero.lv, row.ExpA / 10f) + hero.lv * row.ExpB + row.ExpC);
				if (hero.exp < need)
				{
					return;
				}
				hero.exp -= need;
				hero.lv++;
			}
		}

		// 阵上的英雄
		private static List<OneHero> Team(SCActorList actor)
		{
			return actor.heroInfo.heroList.FindAll(h => actor.baseInfo.position.Exists(p => p.id == h.id));
		}

		// 战力: 客户端上报的 (COMBAT_SYNC); 没有时按客户端的公式只算阵上英雄该等级的基础属性 (不算装备、星级等):
		// (生命 × 生命系数 + (攻击、法强、物防、法防 × 各自系数) × 攻速) / 100
		private static int Power(Role r)
		{
			if (r.power > 0)
			{
				return r.power;
			}
			float power = 0;
			foreach (OneHero hero in Team(r.actor))
			{
				GameData.PBHeroItem row = Heroes.heroList.Find(h => h.ID == hero.itemid);
				int up = hero.lv - 1;
				power += ((row.StartHp + row.GrowHp * up) * Factor("生命系数") + ((row.StartPhyack + row.GrowPhyack * up) * Factor("攻击力系数") + (row.StartMagack + row.GrowMagack * up) * Factor("法强系数")
					+ (row.StartPhydee + row.GrowPhydee * up) * Factor("物防系数") + (row.StartMagdee + row.GrowMagdee * up) * Factor("法防系数")) * row.StartAckspeed) / 100;
			}
			return (int)power;
		}

		// 竞技场段位: 竞技经验不到该段 AddExp 的第一段, 同客户端
		private static int Section(int sportexp)
		{
			GameData.PBSportLvProperty section = SportLvs.SportLvList.Find(s => sportexp < s.AddExp);
			return section != null ? section.ID : SportLvs.SportLvList.Count > 0 ? SportLvs.SportLvList[SportLvs.SportLvList.Count - 1].ID : 0;
		}

		// 本服的角色
		private List<Role> SameServer(Role self)
		{
			return new List<Role>(roles.Values).FindAll(r => r.svrid == self.svrid);
		}

		// 本服的角色, 竞技经验高的在前
		private List<Role> Ranked(Role self)
		{
			List<Role> same = SameServer(self);
			same.Sort((x, y) => x.actor.baseInfo.sportbase.sportexp != y.actor.baseInfo.sportbase.sportexp ? y.actor.baseInfo.sportbase.sportexp - x.actor.baseInfo.sportbase.sportexp : x.actor.uid - y.actor.uid);
			return same;
		}

		private OneSportPlayer SportPlayer(Role r, int rank)
		{
			SCLogicUserBase b = r.actor.baseInfo;
			List<OneHero> team = Team(r.actor);
			return new OneSportPlayer { uin = r.actor.uid, playername = b.name, lv = Level(b), heroid = team.Count > 0 ? team[0].itemid : 0, cav = Power(r), alltimes = r.alltimes,
				wintimes = r.wintimes, sportexp = b.sportbase.sportexp, rank = rank, resid = b.resid, viplv = b.vip };
		}

		// 物品 id 列表 ("类型|id" 或 "id|id|") 里随机一个; 没有为 0
		private static int Pick(params string[] drops)
		{
			List<int> ids = new List<int>();
			foreach (string drop in drops)
			{
				string[] parts = (drop ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 2 && parts[0].Length == 1)
				{
					ids.Add(int.Parse(parts[1]));
				}
				else
				{
					Array.ForEach(parts, p => ids.Add(int.Parse(p)));
				}
			}
			return ids.Count == 0 ? 0 : ids[new Random().Next(ids.Count)];
		}

		// 开战、胜利、扫荡的花费与奖励; 花不起时回 errno, 什么也不变
		private int Play(Role self, CS_CMD cmd, CSPackageBody body, SCPackageBody reply)
		{
			SCActorList actor = self.actor;
			SCLogicUserBase b = actor.baseInfo;
			switch (cmd)
			{
				default:
					return Spend(self, cmd, body, reply);
				case CS_CMD.CS_REQ_CMD_HERO_ALTAR_GET_FREE_HERO:
				case CS_CMD.CS_REQ_CMD_HERO_ALTAR_PAY_HERO:
				case CS_CMD.CS_REQ_CMD_HERO_ALTAR_SCORE_HERO:
					Count(self, 1, 1);
					break;
				case CS_CMD.CS_REQ_CMD_COMBAT_SYNC_REQ:
					self.power = body.combatsync.num;
					break;
				// 关卡和等级Boss开战: 扣关卡表的 ChaCost 体力 (也记为许愿点, 同客户端), 普通关每日 LimitNum 次
				case CS_CMD.CS_REQ_CMD_HERO_START_COMBAT:
				case CS_CMD.CS_REQ_CMD_LV_BOSS_START_COMBIT:
				{
					GameData.PBMapProperty stage = Stages.MapList.Find(m => m.ID == body.combatReq.bid);
					OneAttack attack = Attack(actor, stage.ID);
					if (b.hp < stage.ChaCost)
					{
						return (int)ERRNO.EMRI_LACK_LIFE;
					}
					if (cmd == CS_CMD.CS_REQ_CMD_HERO_START_COMBAT && attack.attacktimes >= stage.LimitNum)
					{
						return (int)ERRNO.EMRI_ATTACK_TIMES_NOT_ENOUGH;
					}
					b.hp -= stage.ChaCost;
					b.wishpoint += stage.ChaCost;
					attack.attacktimes++;
					Count(self, 2, 1);
					break;
				}
				// 重置扫荡: 20钻石, 当天的扫荡次数清零; 每日次数按 VIP 表的 Sweep1
				case CS_CMD.CS_REQ_CMD_RESET_CLEAR_TIMES:
					if (b.battle.resettimes >= Vips.VipList.Find(v => v.ID == b.vip).Sweep1)
					{
						return (int)ERRNO.EMRI_NOT_ADMIT_RESET_CLEAR_TIMES;
					}
					if (!Pay(b, 20))
					{
						return (int)ERRNO.EMRI_LACK_GEM;
					}
					b.battle.cleartimes = 0;
					b.battle.resettimes++;
					break;
				// 关卡胜利、扫荡(需三星, 扣体力, 算一次挑战)、等级Boss胜利: 关卡表的金币和经验 (首次三星加倍), 阵上英雄得同样经验;
				// 该难度星数满 FullStar 时另给 Diamond 钻石一次; 掉落为 Drop1/Drop2 里随机一件 (Boss 为 RewardBag)
				case CS_CMD.CS_REQ_CMD_HERO_FINISH_COMBAT:
				case CS_CMD.CS_REQ_CMD_HERO_CLEAR_BATTLE:
				case CS_CMD.CS_REQ_CMD_LV_BOSS_FINISH_COMBIT:
				{
					GameData.PBMapProperty stage = Stages.MapList.Find(m => m.ID == body.combatReq.bid);
					OneAttack attack = Attack(actor, stage.ID);
					reply.battle = new SCBattle();
					if (cmd == CS_CMD.CS_REQ_CMD_HERO_CLEAR_BATTLE)
					{
						if (attack.starlv < 3)
						{
							return (int)ERRNO.EMRI_NOT_ENOUGH_STAR;
						}
						// 每日扫荡次数按 VIP 表的 Sweep, 重置过后按第一行的 Sweep, 同客户端
						if (b.battle.cleartimes >= (b.battle.resettimes == 0 ? Vips.VipList.Find(v => v.ID == b.vip) : Vips.VipList[0]).Sweep)
						{
							return (int)ERRNO.EMRI_NOT_ENOUGH_CLEAR_TIMES;
						}
						// 扫荡也用掉该关的一次挑战 (关卡表的 LimitNum, 0 为不限), 同客户端
						if (stage.LimitNum != 0 && attack.attacktimes >= stage.LimitNum)
						{
							return (int)ERRNO.EMRI_ATTACK_TIMES_NOT_ENOUGH;
						}
						if (b.hp < stage.ChaCost)
						{
							return (int)ERRNO.EMRI_LACK_LIFE;
						}
						b.hp -= stage.ChaCost;
						b.battle.cleartimes++;
						attack.attacktimes++;
					}
					else if (attack.starlv < 3 && body.combatReq.star >= 3)
					{
						reply.battle.doublereward = 1;
					}
					attack.starlv = Math.Max(attack.starlv, body.combatReq.star);
					int times = 1 + reply.battle.doublereward;
					b.coin += stage.Money * times;
					AddExp(b, stage.Exp * times);
					Team(actor).ForEach(h => HeroExp(actor, h, stage.Exp * times));
					OneBattleType type = b.battle.battle.Find(c => c.bid == stage.Seat).battleType.Find(t => t.type == stage.Difficulty);
					int stars = 0;
					type.attack.ForEach(a => stars += a.starlv);
					if (reply.battle.doublereward == 1 && type.havereward == 0 && stars >= stage.FullStar && stage.LvBoss != 1)
					{
						b.stone += stage.Diamond;
						type.havereward = 1;
					}
					if (cmd == CS_CMD.CS_REQ_CMD_LV_BOSS_FINISH_COMBIT && !b.lvbossrecord.oneboss.Exists(o => o.id == stage.ID))
					{
						b.lvbossrecord.oneboss.Add(new OneBoss { id = stage.ID });
					}
					// 时光酒馆: 一小时内可领的, 阵上第一个英雄的同样经验, 和他遇到的时光酒馆表里随机一件 (最多六个)
					foreach (OneHero hero in Team(actor).Take(1))
					{
						self.tavern.Add(new OneTavernReward { id = hero.id, itemid = hero.itemid, type = 1, reward = stage.Exp * times, cdtime = 3600 });
						if (TimeRewards.TimeRewardList.Count > 0)
						{
							self.tavern.Add(new OneTavernReward { id = hero.id, itemid = hero.itemid, type = 2, reward = TimeRewards.TimeRewardList[new Random().Next(TimeRewards.TimeRewardList.Count)].ID, cdtime = 3600 });
						}
					}
					self.tavern.RemoveRange(0, Math.Max(0, self.tavern.Count - 6));
					reply.battle.itemid = cmd == CS_CMD.CS_REQ_CMD_LV_BOSS_FINISH_COMBIT ? stage.RewardBag : Pick(stage.Drop1, stage.Drop2);
					if (reply.battle.itemid != 0)
					{
						SCActorList gained = new SCActorList();
						Give(actor, reply.battle.itemid, 1, gained);
						reply.battle.oneequip.AddRange(gained.equipInfo == null ? new List<OneEquip>() : gained.equipInfo.equipList);
						reply.battle.oneskill.AddRange(gained.skillInfo == null ? new List<OneSkill>() : gained.skillInfo.skillList);
					}
					break;
				}
				// 竞技场: 每日 10 次, 可花 50 钻石买回一次
				case CS_CMD.CS_REQ_CMD_SPORT_START_COMBAT_REQ:
					if (b.sportbase.battletimes >= SportTimes)
					{
						return (int)ERRNO.EMRI_SPORT_BATTLE_TIMES_NOT_ENOUGH;
					}
					b.sportbase.battletimes++;
					break;
				case CS_CMD.CS_REQ_CMD_SPORT_ADD_TIMES_REQ:
					if (!Pay(b, 50))
					{
						return (int)ERRNO.EMRI_LACK_GEM;
					}
					b.sportbase.addtimes++;
					b.sportbase.battletimes--;
					break;
				// 竞技场结束: 胜利(对手没有上阵英雄时不打也算胜)得荣誉 = 段位, 竞技经验 WinExp - 己方段位 + 对方段位 (至少1),
				// 掉落为竞技场表 Drop 里随机一件; 双方各记一条战报
				case CS_CMD.CS_REQ_CMD_SPORT_FINISH_COMBAT_REQ:
				{
					Role enemy;
					roles.TryGetValue(body.sportbattleReq.fuid, out enemy);
					bool win = body.sportbattleReq.type == 1 || enemy == null || Team(enemy.actor).Count == 0;
					SportBase mine = b.sportbase;
					int before = mine.sportexp, enemyBefore = enemy == null ? 0 : enemy.actor.baseInfo.sportbase.sportexp;
					self.alltimes++;
					reply.sportresult = new SCSportResult();
					if (win)
					{
						self.wintimes++;
						mine.honor += Section(mine.sportexp);
						mine.sportexp += Math.Max(1, (Sports.SportList.Count > 0 ? Sports.SportList[0].WinExp : 0) - Section(mine.sportexp) + Section(enemyBefore));
						reply.sportresult.itemid = Pick(Sports.SportList.Count > 0 ? Sports.SportList[0].Drop : "");
						if (reply.sportresult.itemid != 0)
						{
							Give(actor, reply.sportresult.itemid, 1, new SCActorList());
						}
					}
					foreach (Role r in new[] { self, enemy })
					{
						Role other = r == self ? enemy : self;
						if (r == null || other == null)
						{
							continue;
						}
						r.reports.Insert(0, new OneSportReport { m_iTime = (int)DateTimeOffset.Now.ToUnixTimeSeconds(), m_iResult = (r == self) == win ? 1 : 0, m_uiRivalUin = other.actor.uid,
							m_iRivalName = other.actor.baseInfo.name, m_iRivalResID = other.actor.baseInfo.resid, m_iRivalLv = Level(other.actor.baseInfo), m_iRicalvip = other.actor.baseInfo.vip,
							m_iPreSportExp = r == self ? before : enemyBefore, m_iAftSportExp = r.actor.baseInfo.sportbase.sportexp,
							m_iRicalPreSportExp = r == self ? enemyBefore : before, m_iRicalAftSportExp = other.actor.baseInfo.sportbase.sportexp });
					}
					break;
				}
				// 每日荣誉: 段位 × 10, 一天一次
				case CS_CMD.CS_REQ_CMD_SPORT_REWARD_HONOR_REQ:
					if (b.sportbase.honorstatus == 1)
					{
						return (int)ERRNO.EMRI_SPORT_HAVE_REWARD_HONOR;
					}
					b.sportbase.honor += Section(b.sportbase.sportexp) * 10;
					b.sportbase.honorstatus = 1;
					break;
				// 段位礼包: 第 type-1 个 (客户端发的是礼包序号加一), 段位达到 Condition 才能领, 领一次
				case CS_CMD.CS_REQ_CMD_SPORT_REWARD_GIFT_REQ:
				{
					int index = body.sportOpReq.type - 2;
					GameData.PBSportLvProperty section = SportLvs.SportLvList.Find(s => s.ID == Section(b.sportbase.sportexp));
					if (index < 0 || index >= self.gifts.Count || self.gifts[index].status == 1 || self.gifts[index].num <= 0)
					{
						return (int)ERRNO.EMRI_QUEST_GET_REWARD_FINISH;
					}
					if (section == null || section.Section < SportGifts.SportGiftList[index].Condition)
					{
						return (int)ERRNO.EMRI_QUEST_START_NO_FINISH;
					}
					self.gifts[index].status = 1;
					self.gifts[index].num--;
					Give(actor, SportGifts.SportGiftList[index].ItemID, 1, new SCActorList());
					break;
				}
				// 荣誉商城兑换: ItemPrice 荣誉换 ItemID × ItemNum, 每件限 LimitNum 次, 之后冷却 CD 秒
				case CS_CMD.CS_REQ_CMD_SPORT_CHANGE_GOOD_REQ:
				{
					GameData.PBHonorProperty goods = Honors.HonorList.Find(h => h.ID == body.honorshopopReq.id);
					OneHonorItem state = Honor(self, goods.ID);
					if (state.times >= goods.LimitNum)
					{
						return (int)ERRNO.EMRI_SPORT_HONOR_BUY_TIMES_NOT_ENOUTH;
					}
					if (state.cd > 0)
					{
						return (int)ERRNO.EMRI_SPORT_HONOR_BUY_IN_CD;
					}
					if (b.sportbase.honor < goods.ItemPrice)
					{
						return (int)ERRNO.EMRI_SPORT_HONOR_NOT_ENOUTH;
					}
					b.sportbase.honor -= goods.ItemPrice;
					state.times++;
					state.cd = goods.CD;
					SCActorList gained = new SCActorList();
					Give(actor, goods.ItemID, goods.ItemNum, gained);
					reply.honorshopOp = new SCHonorShopOp { id = goods.ID, itemid = goods.ItemID };
					if (gained.equipInfo != null)
					{
						reply.honorshopOp.id = gained.equipInfo.equipList[0].id;
						reply.honorshopOp.planx = gained.equipInfo.equipList[0].iplanx;
					}
					else if (gained.skillInfo != null)
					{
						reply.honorshopOp.id = gained.skillInfo.skillList[0].id;
					}
					break;
				}
				// 征战(领地战): 每日 ChallengeNum 次失败机会; 胜一关得 Money 金币, 关数逢 GoldNum 的倍数得 GoldVal 钻石,
				// 逢 CopperNum/GoldenNum/DiamondNum 的倍数得青铜/黄金/钻石徽章; 败则回到第一关, 用掉一次
				case CS_CMD.CS_REQ_CMD_LAND_WAR_COMBAT_START:
					if (b.landwarinfo.warnum >= Levies.LevyList[0].ChallengeNum)
					{
						return (int)ERRNO.EMRI_LAND_WAR_CHALLENGE_NUM_NO_ENOUGH;
					}
					break;
				case CS_CMD.CS_REQ_CMD_LAND_WAR_COMBAT_FINISH:
				{
					LandWarInfo war = b.landwarinfo;
					GameData.PBLevyProperty levy = Levies.LevyList[0];
					if (body.combatfinishReq.result != 1)
					{
						war.warnum++;
						war.nowplannum = 1;
						break;
					}
					b.coin += levy.Money;
					int shut = war.nowplannum;
					foreach (int[] reward in new[] { new[] { levy.GoldNum, 2, levy.GoldVal }, new[] { levy.CopperNum, 1400034, 1 }, new[] { levy.GoldenNum, 1400035, 1 }, new[] { levy.DiamondNum, 1400036, 1 } })
					{
						if (reward[0] > 0 && shut % reward[0] == 0)
						{
							Give(actor, reward[1], reward[2], new SCActorList());
							OneItem total = self.landwarGot.Find(i => i.itemid == reward[1]);
							if (total == null)
							{
								self.landwarGot.Add(total = new OneItem { id = reward[1], itemid = reward[1] });
							}
							total.num += reward[2];
						}
					}
					war.maxhisplannum = Math.Max(war.maxhisplannum, shut);
					war.nowplannum++;
					break;
				}
				// 开征战宝箱 (type 1-3 青铜/黄金/钻石, 宝箱表的第 1-3 行): 用一枚该类徽章, 得十二格中随机一格 (pos 从 1 起)
				case CS_CMD.CS_REQ_CMD_LAND_WAR_OPEN_BOX:
				{
					int type = body.landwarOpReq.opentype, badge = 1400033 + type;
					if (type < 1 || type > 3 || type > LevyRewards.LevyRewardList.Count)
					{
						return (int)ERRNO.EMRI_LAND_WAR_OPEN_BOX_TYPE_ERROR;
					}
					if (!actor.itemInfo.itemList.Exists(i => i.id == badge))
					{
						return (int)ERRNO.EMRI_BADGE_NUM_NO_ENOUGH;
					}
					Take(actor, badge, 1);
					int pos = new Random().Next(1, 13);
					string[] grid = ((string)typeof(GameData.PBLevyRewardProperty).GetProperty("Grid" + pos).GetValue(LevyRewards.LevyRewardList[type - 1])).Split(':');
					Give(actor, int.Parse(grid[0]), int.Parse(grid[1]), new SCActorList());
					reply.landwarboxlist = new SCLandWarBoxList { pos = pos };
					break;
				}
			}
			return 0;
		}

		// 该荣誉商品的兑换记录, 没有就加上
		private static OneHonorItem Honor(Role self, int id)
		{
			OneHonorItem state = self.honors.Find(h => h.id == id);
			if (state == null)
			{
				self.honors.Add(state = new OneHonorItem { id = id });
			}
			return state;
		}
	}
}
