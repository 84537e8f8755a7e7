// Stands in for the game servers' trades: equipment, skill and own rune upgrades, the wish tree, the time tavern, the trade market, mail, rune land plunder and chips.
using System;
using System.Collections.Generic;
using System.Linq;
using lolprotocol;

namespace GameServer
{
	public partial class Players
	{
		static readonly GameData.PBEquip Equips = Table<GameData.PBEquip>("PBEquip");
		static readonly GameData.PBTimeReward TimeRewards = Table<GameData.PBTimeReward>("PBTimeReward");
		static readonly GameData.PBCargo Cargos = Table<GameData.PBCargo>("PBCargo");
		static readonly GameData.PBBusiness Business = Table<GameData.PBBusiness>("PBBusiness");
		static readonly GameData.PBEquipChip EquipChips = Table<GameData.PBEquipChip>("PBEquipChip");
		static readonly GameData.PBSkillChip SkillChips = Table<GameData.PBSkillChip>("PBSkillChip");
		static readonly GameData.PBSignChip SignChips = Table<GameData.PBSignChip>("PBSignChip");
		static readonly GameData.PBSkill Skills = Table<GameData.PBSkill>("PBSkill");
		static readonly GameData.PBAchievement Achieves = Table<GameData.PBAchievement>("PBAchievement");
		static readonly GameData.PBDoinj Doinjs = Table<GameData.PBDoinj>("PBDoinj");
		static readonly GameData.PBStarTree StarTrees = Table<GameData.PBStarTree>("PBStarTree");

		// 纪念墙: 每个成就第一个领到的人和他的留言
		private Dictionary<int, OneAnniversary> wall = new Dictionary<int, OneAnniversary>();

		private int nextMail = 1;

		// 系数表里该名字的值 (同名取最后一个, 同客户端)
		private static float Factor(string name)
		{
			GameData.PBFatorItem row = Factors.fatoritem.FindLast(f => f.RatioName == name);
			return row == null ? 0 : row.RatioVal;
		}

		// 系数表里该 ID 的值, 没有时为 1 (同客户端的技能升级页)
		private static float Ratio(int id)
		{
			GameData.PBFatorItem row = Factors.fatoritem.Find(f => f.ID == id);
			return row == null ? 1 : row.RatioVal;
		}

		// 技能类的系数: 系数表的 7 + 技能表的 Type
		private static float SkillRatio(int itemid)
		{
			return Ratio(7 + Skills.skillList.Find(k => k.ID == itemid).Type);
		}

		// 升级的技能: 所选技能, 或英雄的天赋技能 (没有时为 1 级的新技能)
		private static OneSkill Upgraded(SCActorList actor, CSPackageBody body)
		{
			CSBindSkillOpReq bind = body.bindskillOpReq;
			if (bind == null)
			{
				return actor.skillInfo.skillList.Find(k => k.id == body.skillOpReq.id);
			}
			OneHero hero = actor.heroInfo.heroList.Find(h => h.id == bind.id);
			OneSkill skill = hero.skill.Find(k => k.id == bind.skillid);
			if (skill == null)
			{
				hero.skill.Add(skill = new OneSkill { id = bind.skillid, itemid = bind.skillitemid, skilllv = 1 });
			}
			return skill;
		}

		// 强化 lv 级到 lv+1 级的金币, 同客户端: (lv^(A/10) + lv*B + C) × 品级系数 / 10
		private static int StrongCost(OneEquip equip)
		{
			int quality = Equips.equipitem.Find(e => e.ID == equip.itemid).Quality;
			float ratio = Factor(new[] { "", "白色装备品级系数", "绿色装备品级系数", "蓝色装备品级系数", "紫色装备品级系数" }[Math.Min(quality, 4)]);
			return (int)((Math.Pow(equip.stronglv, Factor("强化系数A") / 10) + equip.stronglv * Factor("强化系数B") + Factor("强化系数C")) * ratio / 10);
		}

		// 卖出装备的金币, 同客户端: 保底等级以上的 n 级 (n^(A/保底等级) + n*B) × 品级系数 / 10 × 卖出金钱系数 + Price
		private static int SellPrice(OneEquip equip)
		{
			GameData.PBEquipItem row = Equips.equipitem.Find(e => e.ID == equip.itemid);
			float ratio = row.Quality >= 1 && row.Quality <= 4 ? Factor(new[] { "白色装备品级系数", "绿色装备品级系数", "蓝色装备品级系数", "紫色装备品级系数" }[row.Quality - 1]) : 0;
			float protect = Factor("保底等级系数"), over = Math.Max(equip.stronglv - protect, 0);
			return (int)((MathF.Pow(over, Factor("强化系数A") / protect) + over * Factor("强化系数B")) * ratio / 10 * Factor("卖出金钱系数") + row.Price);
		}

		// 交易所: 没有就开一个, 货物定价; 免费资金的倒计时到 1 秒时可领 (客户端数到 0 时来领), 第一笔开了就能领
		private static SCTradeInfo Trade(Role self)
		{
			if (self.trade == null)
			{
				self.trade = new SCTradeInfo { freelefttime = 1 };
				Reprice(self.trade);
			}
			return self.trade;
		}

		// 货物换价: 每件在免费资金的二十分之一到五分之一之间随机 (至少1), 上次的价格留作 lastprice; GiveTime 秒后再换
		private static void Reprice(SCTradeInfo trade)
		{
			GameData.PBBusinessProperty business = Business.BusinessList[0];
			foreach (GameData.PBCargoProperty cargo in Cargos.CargoList)
			{
				GameData.OneTrade goods = trade.onetrade.Find(t => t.itemid == cargo.ID);
				if (goods == null)
				{
					trade.onetrade.Add(goods = new GameData.OneTrade { itemid = cargo.ID });
				}
				goods.lastprice = goods.nowprice;
				goods.nowprice = new Random().Next(Math.Max(1, business.GiveNum / 20), Math.Max(1, business.GiveNum / 5) + 1);
			}
			trade.lefttime = business.GiveTime;
		}

		// 星空巨树的等级 (同客户端): 经验不到 ReachExp 的第一行, 都到了为最后一行
		private static GameData.PBStarTreeProperty TreeRow(int treeexp)
		{
			int lv = StarTrees.StarTreeList.FindIndex(r => treeexp < r.ReachExp);
			return StarTrees.StarTreeList[lv < 0 ? StarTrees.StarTreeList.Count - 1 : lv];
		}

		// 星空巨树的任务要交的东西: 道具表里随机一件道具 (14xxxxx)
		private static int TreeNeed()
		{
			List<GameData.PBItemProperty> props = Items.itemProperty.FindAll(i => i.ID / 100000 == 14);
			return props[new Random().Next(props.Count)].ID;
		}

		// 装备、技能和天赋符文升级、许愿、时光酒馆、交易所、星空巨树、邮件、符文掠夺、碎片的花费与所得; 花不起时回 errno, 什么也不变
		private int Spend(Role self, CS_CMD cmd, CSPackageBody body, SCPackageBody reply)
		{
			SCActorList actor = self.actor;
			SCLogicUserBase b = actor.baseInfo;
			switch (cmd)
			{
				// 强化: 付一级的金币升一级, 不超过玩家等级的三倍; 一键强化一直强化到金币不够或到顶, 每级记下等级和金币
				case CS_CMD.CS_REQ_CMD_EQUIP_STRONG:
				case CS_CMD.CS_REQ_CMD_EQUIP_KEY_STRONG:
				{
					OneEquip equip = actor.equipInfo.equipList.Find(e => e.id == body.equipOpReq.id);
					reply.equipKeyStrong = new SCEquipKeyStrong();
					while (equip.stronglv < 3 * Level(b) && b.coin >= StrongCost(equip) && (reply.equipKeyStrong.strong.Count == 0 || cmd == CS_CMD.CS_REQ_CMD_EQUIP_KEY_STRONG))
					{
						int cost = StrongCost(equip);
						b.coin -= cost;
						equip.stronglv++;
						reply.equipKeyStrong.strong.Add(new KeyStrong { lv = equip.stronglv, coin = cost });
						Count(self, 7, 1);
					}
					if (reply.equipKeyStrong.strong.Count == 0)
					{
						return (int)(equip.stronglv < 3 * Level(b) ? ERRNO.EMRI_LACK_COIN : ERRNO.EMRI_EQUIP_LEVEL_NOT_ADMIT);
					}
					break;
				}
				// 技能升级: 付客户端显示的金币, 系数33 × 该技能类的系数 × 等级 / 10, 成败都付
				case CS_CMD.CS_REQ_CMD_SKILL_UPGRADE:
				case CS_CMD.CS_REQ_CMD_BIND_SKILL_UPGRADE:
				{
					OneSkill skill = Upgraded(actor, body);
					int cost = (int)(Ratio(33) * SkillRatio(skill.itemid) * (skill.skilllv / 10f));
					if (b.coin < cost)
					{
						return (int)ERRNO.EMRI_LACK_COIN;
					}
					b.coin -= cost;
					break;
				}
				// 英雄的天赋符文升级 (type 1): 用掉该英雄的英魂 BaseSoul × (等级 + 1) × CostRide, 剩下的取整, 同客户端
				case CS_CMD.CS_REQ_CMD_SIGN_UPGRADE:
				{
					if (body.signOpReq.type != 1)
					{
						break;
					}
					OneHero hero = actor.heroInfo.heroList.Find(h => h.id == body.signOpReq.id);
					GameData.PBHeroItem row = Heroes.heroList.Find(h => h.ID == hero.itemid);
					GameData.PBSignProperty sign = Signs.SignList.Find(r => r.ID == row.SignID);
					OneItem souls = actor.itemInfo.itemList.Find(i => i.id == row.SoulID);
					float need = sign.BaseSoul * (hero.signlv + 1) * sign.CostRide;
					if ((souls == null ? 0 : souls.num) < need)
					{
						return (int)ERRNO.EMRI_ALTAR_HERO_CHIPS_NOT_ENOUGH;
					}
					if (souls != null)
					{
						Take(actor, souls.id, souls.num - (int)(souls.num - need));
					}
					break;
				}
				// 锻造: 用掉一个锻造石 1400015, 品质 (iplanx, 0-100) 重新随机
				case CS_CMD.CS_REQ_CMD_EQUIP_FORGE:
				{
					OneEquip equip = actor.equipInfo.equipList.Find(e => e.id == body.equipOpReq.id);
					Take(actor, 1400015, 1);
					equip.iplanx = new Random().Next(101);
					break;
				}
				// 许愿树冷却: 50 钻石清掉
				case CS_CMD.CS_REQ_CMD_WISH_TREE_CD_TIME_REQ:
					if (!Pay(b, 50))
					{
						return (int)ERRNO.EMRI_LACK_GEM;
					}
					b.wishlefttime = 0;
					break;
				// 时光酒馆领奖 (第 pos 个): 经验奖励 exptype 1 照领, 2 用时光之泉 1400033 (1 + 奖励/系数35 个) 翻倍; 道具奖励 (0) 付 Price 钻石
				case CS_CMD.CS_REQ_CMD_TAVERN_GET_REWARD:
				{
					CSTavernOpReq op = body.tavernOpReq;
					OneTavernReward offer = op.pos >= 0 && op.pos < self.tavern.Count ? self.tavern[op.pos] : null;
					if (offer == null)
					{
						return (int)ERRNO.EMRI_TAVERN_REWARD_NOT_EXIST;
					}
					if (offer.type == 2)
					{
						GameData.PBTimeRewardProperty goods = TimeRewards.TimeRewardList.Find(t => t.ID == offer.reward);
						if (!Pay(b, goods.Price))
						{
							return (int)ERRNO.EMRI_LACK_GEM;
						}
						Give(actor, goods.Goods, goods.Num, new SCActorList());
					}
					else
					{
						int cream = op.exptype == 2 ? 1 + (int)(offer.reward / Factors.fatoritem.Find(f => f.ID == 35).RatioVal) : 0;
						OneItem owned = actor.itemInfo.itemList.Find(i => i.id == 1400033);
						if (cream > (owned == null ? 0 : owned.num))
						{
							return (int)ERRNO.EMRI_TAVERN_ITEM_NOT_ENOUGH;
						}
						OneHero hero = actor.heroInfo.heroList.Find(h => h.itemid == offer.itemid);
						if (cream > 0)
						{
							Take(actor, 1400033, cream);
						}
						if (hero != null)
						{
							HeroExp(actor, hero, offer.reward * (cream > 0 ? 2 : 1));
						}
					}
					self.tavern.Remove(offer);
					break;
				}
				// 交易所: 刷新付 Diamond 钻石; 买货付现价的现金, 每件一单, 单号同客户端 (当时的单数 + 1); 卖货 (按单号) 按现价收现金
				// (同客户端, 卖掉的一单由最后一单补位, 单号留在原位);
				// 免费资金 GiveNum, 之后等 GiveTime 秒; 现金换金币: 每 10000 金币 ShareRatio 现金, 累计不超过 ParA × 等级 + ParB
				case CS_CMD.CS_REQ_CMD_TRADE_FLUSH_REQ:
					if (!Pay(b, Business.BusinessList[0].Diamond))
					{
						return (int)ERRNO.EMRI_LACK_GEM;
					}
					Reprice(Trade(self));
					break;
				case CS_CMD.CS_REQ_CMD_TRADE_BUY_REQ:
				{
					SCTradeInfo trade = Trade(self);
					GameData.OneTrade goods = trade.onetrade.Find(t => t.itemid == body.tradeitem.id);
					if (goods == null || goods.nowprice * body.tradeitem.num > trade.cash)
					{
						return (int)ERRNO.EMRI_TRADE_CASH_NO_ENOUGH;
					}
					trade.cash -= goods.nowprice * body.tradeitem.num;
					for (int n = 0; n < body.tradeitem.num; n++)
					{
						trade.onebuytrade.Add(new GameData.OneBuyTradeItem { id = trade.onebuytrade.Count + 1, itemid = goods.itemid, buyprice = goods.nowprice });
					}
					break;
				}
				case CS_CMD.CS_REQ_CMD_TRADE_SELL_REQ:
				{
					SCTradeInfo trade = Trade(self);
					int at = trade.onebuytrade.FindIndex(t => t.id == body.tradeitem.id);
					if (at < 0)
					{
						return (int)ERRNO.EMRI_TRADE_SELL_ITEM_NO_EXIST;
					}
					GameData.OneBuyTradeItem sold = trade.onebuytrade[at];
					trade.cash += trade.onetrade.Find(t => t.itemid == sold.itemid).nowprice;
					trade.onebuytrade[trade.onebuytrade.Count - 1].id = sold.id;
					trade.onebuytrade[at] = trade.onebuytrade[trade.onebuytrade.Count - 1];
					trade.onebuytrade.RemoveAt(trade.onebuytrade.Count - 1);
					break;
				}
				case CS_CMD.CS_REQ_CMD_TRADE_FREETIME_REQ:
					if (Trade(self).freelefttime > 1)
					{
						return (int)ERRNO.EMRI_TRADE_FREE_CASH_NUM_LIMIT;
					}
					self.trade.cash += Business.BusinessList[0].GiveNum;
					self.trade.freelefttime = Business.BusinessList[0].GiveTime;
					break;
				case CS_CMD.CS_REQ_CMD_TRADE_EXCHANGE_REQ:
				{
					SCTradeInfo trade = Trade(self);
					GameData.PBBusinessProperty business = Business.BusinessList[0];
					int coins = body.tradeexchange.num / 10000 * 10000, cost = coins / 10000 * business.ShareRatio;
					if (cost > trade.cash)
					{
						return (int)ERRNO.EMRI_TRADE_CASH_NO_ENOUGH;
					}
					if (trade.exchangemoney + coins > business.ParA * Level(b) + business.ParB)
					{
						return (int)ERRNO.EMRI_TRADE_EX_TOTAL_LIMIT;
					}
					trade.cash -= cost;
					trade.exchangemoney += coins;
					b.coin += coins;
					break;
				}
				// 星空巨树 (同客户端): 每级 PickNum 次采摘, 每次等 PickTime 毫秒, 得 Fruits × BaseNum × (1 + AddRatio%) 星辰碎片 (满级再加
				// 任务序号 × 10%); 每天十个任务, 第 questid 个交上要的道具 (type 1) 或付 20 × questid 钻石 (type 2) 完成, 树得
				// TaskExp × (1 + vip / 10) 经验 (满级不再得), 下一个任务在新等级 TimeVal 的第 questid 个毫秒后来
				case CS_CMD.CS_REQ_CMD_STAR_TREE_PICK_FRUIT:
				{
					StarTreeInfo tree = b.startree;
					GameData.PBStarTreeProperty row = TreeRow(tree.treeexp);
					if (tree.picktimes >= row.PickNum || tree.pickcd > 0)
					{
						return (int)(tree.pickcd > 0 ? ERRNO.EMRI_STAR_TREE_IN_CD : ERRNO.EMRI_STAR_TREE_PICK_COUNT_LIMIT);
					}
					b.starchip += (int)(row.Fruits * row.BaseNum * (1 + row.AddRatio / 100f + (row.LV < 10 ? 0 : tree.questid * 0.1f)));
					tree.picktimes++;
					tree.pickcd = row.PickTime / 1000;
					break;
				}
				case CS_CMD.CS_REQ_CMD_STAR_TREE_SUBMIT_QUEST:
				{
					StarTreeInfo tree = b.startree;
					CSStarTreeOpReq op = body.startreeOpReq;
					OneItem owned = actor.itemInfo.itemList.Find(i => i.id == op.id && i.id == tree.needitemid);
					if (tree.questid < 1 || tree.questid > 10 || tree.questcd > 0)
					{
						return (int)ERRNO.EMRI_STAR_TREE_IN_CD;
					}
					if (op.type != 1 && op.type != 2)
					{
						return (int)ERRNO.EMRI_STAR_TREE_SUBMITQUEST_TYPE_ERORR;
					}
					if (op.type == 1 ? owned == null : !Pay(b, 20 * tree.questid))
					{
						return (int)(op.type == 1 ? ERRNO.EMRI_STAR_TREE_SUBMITQUEST_ITEM_NO_ENOUGH : ERRNO.EMRI_LACK_GEM);
					}
					if (op.type == 1)
					{
						Take(actor, owned.id, 1);
					}
					if (TreeRow(tree.treeexp).LV < 10)
					{
						tree.treeexp += (int)(TreeRow(tree.treeexp).TaskExp * (b.vip / 10f + 1));
					}
					if (tree.questid < 10)
					{
						tree.questcd = int.Parse(TreeRow(tree.treeexp).TimeVal.Split('|')[tree.questid - 1]) / 1000;
						tree.questid++;
						tree.needitemid = TreeNeed();
					}
					else
					{
						tree.questid = 0;
					}
					reply.submitItem = new SCSubmitItem { itemid = tree.needitemid };
					break;
				}
				// 邮件: 读过为 1, 领过附件为 2 (附件清空); 没有附件的领取不行
				case CS_CMD.CS_REQ_CMD_MAIL_READ_REQ:
				case CS_CMD.CS_REQ_CMD_MAIL_COLLECT_REQ:
				case CS_CMD.CS_REQ_CMD_MAIL_DELETE_REQ:
				{
					OneMail mail = self.mails.Find(m => m.id == body.mailOpReq.id);
					if (mail == null || (cmd == CS_CMD.CS_REQ_CMD_MAIL_COLLECT_REQ && mail.mailitem.Count == 0))
					{
						return (int)ERRNO.EMRI_ITEM_NO_FIND_ERROR;
					}
					if (cmd == CS_CMD.CS_REQ_CMD_MAIL_DELETE_REQ)
					{
						self.mails.Remove(mail);
						break;
					}
					mail.status = cmd == CS_CMD.CS_REQ_CMD_MAIL_READ_REQ ? Math.Max(mail.status, 1) : 2;
					if (cmd == CS_CMD.CS_REQ_CMD_MAIL_COLLECT_REQ)
					{
						mail.mailitem.ForEach(i => Give(actor, i.itemid, i.num, new SCActorList()));
						mail.mailitem.Clear();
					}
					break;
				}
				// 符石开采立即完成: 100 钻石; 符文之地引导里的 (引导到第 7 步时, 客户端不扣它的钻石) 免费
				case CS_CMD.CS_REQ_CMD_SIGN_MINE_CLEAR_TIME_REQ:
				{
					OneMine mine = self.mines.mineinfo.Find(l => l.page == body.signmineOpReq.page).minelist[body.signmineOpReq.pos];
					if (b.funguide?.oneguide.Find(g => g.type == 4)?.num != 7 && !Pay(b, 100))
					{
						return (int)ERRNO.EMRI_LACK_GEM;
					}
					mine.cd = 0;
					break;
				}
				// 掠夺符石: 刷新对手 10000 金币; 每日次数按 VIP 表的 Rob; 胜了 (对手没有上阵英雄时不打也算胜) 得该符石产出的 40%,
				// 对手等级低时按 (对手等级+10)/(自己等级+10) 减少 (同客户端), 对手记一条战报
				case CS_CMD.CS_REQ_CMD_SIGN_MINE_FRESH_PLAYER_LIST_REQ:
					if (b.coin < 10000)
					{
						return (int)ERRNO.EMRI_LACK_COIN;
					}
					b.coin -= 10000;
					break;
				case CS_CMD.CS_REQ_CMD_SIGN_MINE_START_ROB_REQ:
					if (self.robtimes >= Vips.VipList.Find(v => v.ID == b.vip).Rob)
					{
						return (int)ERRNO.EMRI_MINE_ROB_MINE_TIMES_NOT_ENOUGH;
					}
					break;
				case CS_CMD.CS_REQ_CMD_SIGN_MINE_FINISH_ROB_REQ:
				{
					Role enemy;
					roles.TryGetValue(body.minerobOpReq.uin, out enemy);
					GameData.PBSignmineProperty row = Mines.SignmineList.Find(m => m.ID == body.minerobOpReq.mineid);
					self.robtimes++;
					if (enemy == null || row == null || (body.minerobOpReq.type != 1 && Team(enemy.actor).Count > 0))
					{
						break;
					}
					int num = (int)(row.ItemNum * 0.4f * Math.Min((Level(enemy.actor.baseInfo) + 10f) / (Level(b) + 10f), 1f));
					Give(actor, row.ItemID, num, new SCActorList());
					enemy.mineReports.Insert(0, new OneWarReport { mineid = row.ID, itemid = row.ItemID, num = num, wartime = (int)DateTimeOffset.Now.ToUnixTimeSeconds(), playername = b.name, uidber = actor.uid });
					break;
				}
				// 碎片: 冷却查询回答该物品的合成记录; 合成 (type 1) 要一套碎片齐全, 直接拼合 (type 2) 缺几块付几块 × 系数(38-41, 按品质)的掠夺点,
				// 用掉一次合成次数; 符文碎片 NeedNum 块换一个符文
				case CS_CMD.CS_REQ_CMD_CHIP_ROB_COMITEM_INFO:
				{
					ChipRobItemInfo record = b.chiprobinfo.robiteminfo.Find(r => r.id == body.chiprobcomOpReq.id);
					reply.actorList = new SCActorList { uid = actor.uid, baseInfo = new SCLogicUserBase { chiprobinfo = new ChipRobInfo { comitemid = body.chiprobcomOpReq.id,
						leftcount = record == null ? 0 : record.comnum, lefttime = record == null ? 0 : record.lastcleantime } } };
					break;
				}
				case CS_CMD.CS_REQ_CMD_CHIP_ROB_COMPOUND:
				{
					CSChipRobComReq op = body.chiprobcomOpReq;
					GameData.PBSignChipProperty sign = SignChips.SignChipList.Find(c => c.Sign == op.id);
					if (sign != null)
					{
						OneItem owned = actor.itemInfo.itemList.Find(i => i.id == sign.ID);
						if (op.num <= 0 || owned == null || owned.num < sign.NeedNum * op.num)
						{
							return (int)ERRNO.EMRI_CHIP_ROB_COM_ITEM_NUM_NO_ENOUGH;
						}
						Take(actor, sign.ID, sign.NeedNum * op.num);
						Give(actor, op.id, op.num, new SCActorList());
						break;
					}
					List<int> set = EquipChips.EquipChipList.FindAll(c => c.CngEquip == op.id).ConvertAll(c => c.ID);
					set.AddRange(SkillChips.SkillChipList.FindAll(c => c.CngSkill == op.id).ConvertAll(c => c.ID));
					List<int> missing = set.FindAll(id => !actor.itemInfo.itemList.Exists(i => i.id == id));
					GameData.PBEquipItem equip = Equips.equipitem.Find(e => e.ID == op.id);
					int quality = equip != null ? equip.Quality : Skills.skillList.Find(k => k.ID == op.id).Type;
					int points = (int)Math.Round(missing.Count * Factors.fatoritem.FindLast(f => f.ID == 37 + Math.Min(quality, 4)).RatioVal, MidpointRounding.AwayFromZero);
					ChipRobItemInfo record = b.chiprobinfo.robiteminfo.Find(r => r.id == op.id);
					if (set.Count == 0 || (missing.Count > 0 && (op.type != 2 || record == null || record.comnum <= 0 || b.chiprobinfo.robpoint < points)))
					{
						return (int)(missing.Count > 0 && op.type == 2 && record != null && record.comnum > 0 ? ERRNO.EMRI_CHIP_ROB_POINT_NO_ENOUGH : ERRNO.EMRI_CHIP_ROB_COMPOUND_NO_ENOUGH);
					}
					if (missing.Count > 0)
					{
						b.chiprobinfo.robpoint -= points;
					}
					set.FindAll(id => !missing.Contains(id)).ForEach(id => Take(actor, id, 1));
					if (record != null && --record.comnum <= 0)
					{
						b.chiprobinfo.robiteminfo.Remove(record);
					}
					Give(actor, op.id, 1, new SCActorList());
					break;
				}
				// 碎片掠夺: 次数按 VIP 表的 ChipRob, 50 钻石买 30 次; 胜了一半机会得到该碎片, 否则得 等级/10+8 掠夺点 (同客户端)
				case CS_CMD.CS_REQ_CMD_CHIP_ROB_BUY:
					if (!Pay(b, 50))
					{
						return (int)ERRNO.EMRI_LACK_GEM;
					}
					b.chiprobinfo.nowrobcount += 30;
					break;
				case CS_CMD.CS_REQ_CMD_COMBAT_START:
					if (b.chiprobinfo.nowrobcount <= 0)
					{
						return (int)ERRNO.EMRI_CHIP_ROB_COUNT_NO_ENOUGH;
					}
					b.chiprobinfo.nowrobcount--;
					break;
				case CS_CMD.CS_REQ_CMD_COMBAT_FINISH:
					if (body.combatfinishReq.result != 1)
					{
						break;
					}
					if (new Random().Next(2) == 0)
					{
						Give(actor, body.combatfinishReq.chipid, 1, new SCActorList());
						reply.battle = new SCBattle { itemid = body.combatfinishReq.chipid };
					}
					else
					{
						b.chiprobinfo.robpoint += Level(b) / 10 + 8;
					}
					break;
				// 成就和活动领奖: 成就达到 Need 的目标数, 给 Reward ("id:数量"), 第一个领到的写上纪念墙; 活动第 id%1000 档达到
				// Need 的该档数, 给 Reward(档+1) ("id:数量|..."); 各领一次
				case CS_CMD.CS_REQ_CMD_QUEST_REWARD_REQ:
				{
					int id = body.questOpReq.id;
					GameData.PBAchievementProperty achieve = Achieves.AchievementList.Find(a => a.ID == id);
					GameData.PBDoinjProperty act = Doinjs.PBDoinjList.Find(d => d.ID == id / 1000);
					if (self.claimed.Contains(id))
					{
						return (int)ERRNO.EMRI_QUEST_GET_REWARD_FINISH;
					}
					if (achieve == null && act == null || Progress(self, id) < Need(id))
					{
						return (int)ERRNO.EMRI_QUEST_START_NO_FINISH;
					}
					string reward = achieve != null ? achieve.Reward : (string)typeof(GameData.PBDoinjProperty).GetProperty("Reward" + (id % 1000 + 1)).GetValue(act);
					foreach (string one in reward.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
					{
						Give(actor, int.Parse(one.Split(':')[0]), int.Parse(one.Split(':')[1]), new SCActorList());
					}
					self.claimed.Add(id);
					if (achieve != null && !wall.ContainsKey(id))
					{
						wall[id] = new OneAnniversary { questid = id, name = b.name, uinid = actor.uid, txt = string.Empty };
					}
					break;
				}
				// 纪念墙留言: 只有墙上那一条的主人能改, 每条改三次
				case CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_SET_REQ:
				{
					OneAnniversary entry;
					wall.TryGetValue(body.setAnniversaryReq.questid, out entry);
					if (entry == null || entry.uinid != actor.uid)
					{
						return (int)ERRNO.EMRI_ANN_SET_ERROR;
					}
					AnnSetNum times = b.annsetnum.Find(n => n.questid == entry.questid);
					if (times == null)
					{
						b.annsetnum.Add(times = new AnnSetNum { questid = entry.questid });
					}
					if (times.annsetnum >= 3)
					{
						return (int)ERRNO.EMRI_ANN_SET_LIMIT;
					}
					times.annsetnum++;
					entry.txt = body.setAnniversaryReq.txt;
					break;
				}
			}
			return 0;
		}

		// 由状态组成的列表: 时光酒馆、交易所和它的排行、邮件、符石掠夺对手和战报、碎片掠夺对手、成就、活动、纪念墙
		private void Show(Role self, CS_CMD cmd, CSPackageBody body, SCPackageBody reply)
		{
			SCLogicUserBase b = self.actor.baseInfo;
			int now = (int)DateTimeOffset.Now.ToUnixTimeSeconds();
			switch (cmd)
			{
				case CS_CMD.CS_REQ_CMD_TAVERN_GET_LIST:
					reply.opTavern.tavernreward.AddRange(self.tavern);
					break;
				// 交易所排行按资产 (现金加持有货物的现价)
				case CS_CMD.CS_REQ_CMD_TRADE_INFO_REQ:
				case CS_CMD.CS_REQ_CMD_TRADE_FLUSH_REQ:
				case CS_CMD.CS_REQ_CMD_TRADE_RANK_REQ:
				{
					List<Role> same = SameServer(self);
					Func<Role, int> total = r => Trade(r).cash + Trade(r).onebuytrade.ConvertAll(t => r.trade.onetrade.Find(g => g.itemid == t.itemid).nowprice).Sum();
					same.Sort((x, y) => total(y) - total(x));
					if (cmd == CS_CMD.CS_REQ_CMD_TRADE_RANK_REQ)
					{
						for (int i = 0; i < same.Count; i++)
						{
							reply.traderank.onerank.Add(new OneTradeRank { rank = i + 1, uin = same[i].actor.uid, name = same[i].actor.baseInfo.name, totalcash = total(same[i]), graderank = i + 1 });
						}
						break;
					}
					reply.tradeinfo = Trade(self);
					self.trade.rank = self.trade.lastrank = same.IndexOf(self) + 1;
					break;
				}
				case CS_CMD.CS_REQ_CMD_MAIL_LIST_REQ:
					reply.maillist.mail.AddRange(self.mails);
					reply.maillist.nowtime = now;
					break;
				// 正在开采 (状态1) 的别的玩家, 各取一块符石
				case CS_CMD.CS_REQ_CMD_SIGN_MINE_GET_ROB_LIST_REG:
				case CS_CMD.CS_REQ_CMD_SIGN_MINE_FRESH_PLAYER_LIST_REQ:
					foreach (Role r in SameServer(self))
					{
						OneMine mine = r == self || r.mines == null ? null : r.mines.mineinfo.ConvertAll(l => l.minelist.Find(m => m.status == 1)).Find(m => m != null);
						if (mine != null && reply.minePlayerList.mineplayer.Count < 4)
						{
							reply.minePlayerList.mineplayer.Add(new OneMinePlayer { uin = r.actor.uid, playername = r.actor.baseInfo.name, lv = Level(r.actor.baseInfo), mineid = mine.id, cav = Power(r) });
						}
					}
					reply.minePlayerList.robtimes = self.robtimes;
					break;
				case CS_CMD.CS_REQ_CMD_SIGN_MINE_BATTLE_INFO_REG:
					reply.warReport.onereport.AddRange(self.mineReports);
					break;
				// 碎片掠夺的四个对手 (页面摆四个): 守关怪物 (怪物表的最后四个) 组成, 第 i 个有 i 个, 与玩家同级
				case CS_CMD.CS_REQ_CMD_CHIP_ROB_LIST:
				{
					List<GameData.PBMonsterProperty> monsters = Monsters.MonsterList;
					for (int i = 1; i <= 4 && monsters.Count >= 4; i++)
					{
						OneChipList robot = new OneChipList { lv = Level(b), num = i };
						for (int pos = 1; pos <= i; pos++)
						{
							robot.info.Add(new ChipRobMonsterInfo { monsrtid = monsters[monsters.Count - pos].ID, monsterlv = Level(b), pos = pos });
						}
						reply.chipRobList.onechiplist.Add(robot);
					}
					break;
				}
				// 没领过的成就, 达到目标的 flag 为 1
				case CS_CMD.CS_REQ_CMD_QUEST_ACHIEVEMENT_LIST_REQ:
					foreach (GameData.PBAchievementProperty achieve in Achieves.AchievementList)
					{
						if (!self.claimed.Contains(achieve.ID))
						{
							reply.achievementlist.oneinfo.Add(new OneActivityInfo { id = achieve.ID, val = Progress(self, achieve.ID), flag = Progress(self, achieve.ID) >= Need(achieve.ID) ? 1 : 0 });
						}
					}
					break;
				// 每个活动的每一档 (Need 里不空的), flag 为 1 是领过的
				case CS_CMD.CS_REQ_CMD_QUEST_ACTIVITY_LIST_REQ:
					foreach (int id in Doinjs.PBDoinjList.SelectMany(Tiers))
					{
						reply.activitylist.oneinfo.Add(new OneActivityInfo { id = id, val = Progress(self, id), flag = self.claimed.Contains(id) ? 1 : 0 });
					}
					reply.activitylist.nowtime = now;
					break;
				case CS_CMD.CS_REQ_CMD_QUEST_ANNIVERSARY_LIST_REQ:
					reply.anniversaryList.oneinfo.AddRange(wall.Values);
					break;
			}
		}

		// 活动的各档 (Need 里不空的) 的 id: 活动 ID × 1000 + 档
		private static IEnumerable<int> Tiers(GameData.PBDoinjProperty act)
		{
			string[] need = act.Need.Split('|');
			return Enumerable.Range(0, need.Length).Where(tier => need[tier] != string.Empty).Select(tier => act.ID * 1000 + tier);
		}

		// 成就 (Need "种类|0|目标数") 与活动档 (id = 活动 ID × 1000 + 档, Need 的第 档 个数) 的目标数
		private static int Need(int id)
		{
			GameData.PBAchievementProperty achieve = Achieves.AchievementList.Find(a => a.ID == id);
			string[] need = (achieve != null ? achieve.Need : Doinjs.PBDoinjList.Find(d => d.ID == id / 1000).Need).Split('|');
			return int.Parse(achieve != null ? need[2] : need[id % 1000]);
		}

		// 进度: 成就按 Need 的种类数; 活动按类型: 5 召唤英雄 (种类 1), 4 登录 (登录过为 1)
		private static int Progress(Role self, int id)
		{
			GameData.PBAchievementProperty achieve = Achieves.AchievementList.Find(a => a.ID == id);
			int type = achieve != null ? 0 : Doinjs.PBDoinjList.Find(d => d.ID == id / 1000).Type;
			int kind = achieve != null ? int.Parse(achieve.Need.Split('|')[0]) : type == 5 ? 1 : 0, done;
			self.counts.TryGetValue(kind, out done);
			return type == 4 ? 1 : done;
		}

		// 做过的事的次数 (成就和活动的进度): 1 祭坛召唤, 2 关卡挑战, 7 强化装备; 进度变了的成就和活动档推给该玩家
		private void Count(Role self, int kind, int n)
		{
			int done;
			self.counts.TryGetValue(kind, out done);
			self.counts[kind] = done + n;
			List<int> ids = Achieves.AchievementList.FindAll(a => a.Need.Split('|')[0] == kind.ToString()).ConvertAll(a => a.ID);
			ids.AddRange(Doinjs.PBDoinjList.FindAll(d => d.Type == 5 && kind == 1).SelectMany(Tiers));
			foreach (int id in ids.FindAll(i => !self.claimed.Contains(i)))
			{
				SCPackage push = new SCPackage { head = new SCPackageHead { cmd = CS_CMD.CS_REQ_CMD_QUEST_ACHIEVEMENT_PUSH_REQ, uid = self.actor.uid }, body = new SCPackageBody() };
				push.body.achpush = new SCAchievementPush { id = id, val = Progress(self, id) };
				pushes.Add(push);
			}
		}

		// The operator's line on the server's standard input: "mail UID ITEMID NUM TITLE" puts a mail with
		// ITEMID × NUM attached into that player's box and pushes MAIL_PUSH to him; "player NAME KEY" registers a
		// player as a client's REGISTE does (another player for the arena, ranks and plunder). Answers what it did.
		public string Command(string line)
		{
			string[] words = line.Split(new[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 3 && words[0] == "player")
			{
				SCPackage registered = Answer(new CSPackage { head = new CSPackageHead { cmd = CS_CMD.CS_REQ_CMD_REGISTE },
					body = new CSPackageBody { userRegisterReq = new CSUserRegisterReq { user = words[1], key = words[2] } } });
				return "player " + words[1] + " uid " + registered.head.uid + " errno " + registered.head.errno;
			}
			Role role = null;
			int uid, itemid, num;
			if (words.Length < 5 || words[0] != "mail" || !int.TryParse(words[1], out uid) || !roles.TryGetValue(uid, out role) || !int.TryParse(words[2], out itemid) || !int.TryParse(words[3], out num))
			{
				return "usage: mail UID ITEMID NUM TITLE (a registered player's uid) | player NAME KEY";
			}
			OneMail mail = new OneMail { id = nextMail++, type = 1, title = words[4], content = words[4], sendtime = (int)DateTimeOffset.Now.ToUnixTimeSeconds() };
			mail.mailitem.Add(new OneMailItem { itemid = itemid, num = num });
			role.mails.Insert(0, mail);
			pushes.Add(new SCPackage { head = new SCPackageHead { cmd = CS_CMD.CS_REQ_CMD_MAIL_PUSH_REQ, uid = uid }, body = new SCPackageBody() });
			return "mail " + mail.id + " to " + uid;
		}
	}
}
