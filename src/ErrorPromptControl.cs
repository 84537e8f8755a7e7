/*
 * Shows a short-lived message popup over a page. initErrorControl fills the label, either from a
 * table of texts keyed by ERRNO or with the raw number, and switches off every BoxCollider under
 * the named page so the page can't be clicked while the popup is up. Start wires the click handler
 * and schedules self-destruction after 1.5 seconds, and OnDestroy turns the page's colliders back
 * on. Clicking the popup closes it for a warning, or closes it and asks GameManager to reload the
 * game for an error. The page object stored by initErrorControl drives both collider toggles, so
 * its name has to resolve through GameObject.Find.
 */
using UnityEngine;

public class ErrorPromptControl : MonoBehaviour {

	/// <summary>
	/// Page that is blocked while the popup shows; only its name is used for the lookup, through
	/// GameObject.Find, so two objects sharing that name can make the toggle hit the wrong one.
	/// </summary>
	GameObject _parentObject;
	/// <summary>
	/// Chooses what clickEnter does: warning only closes the popup, error closes it and reloads the
	/// game; any other value makes a click do nothing.
	/// </summary>
	ErrorType _errorType;
	/// <summary>
	/// Set only by the ERRNO overload; the int overload leaves it at its previous or default value.
	/// </summary>
	ERRNO _errno ;

	void Awake()
	{
		// Runs in Awake so the layer is fixed before the first frame, putting the popup on a layer
		// a camera renders and NGUI can deliver clicks to.
		ChangeLayerForCulling();
	}
	// Use this for initialization
	void Start () {

		// The count includes this popup, so two or more tagged objects make this one destroy
		// itself; Destroy is deferred to the end of the frame, so the rest of Start still runs.
		GameObject[] tempObject = GameObject.FindGameObjectsWithTag ("ErrorPrompt");
		if (tempObject.Length > 1) {
				Destroy (gameObject);		
		}
		UIEventListener.Get (this.gameObject).onClick = ClickButtonEffect;

		// Auto-dismiss timer; a popup that times out ends like a clicked warning, because
		// OnDestroy restores the page's colliders, but it never triggers the error reload.
		Destroy (gameObject,1.5f);

	}

	/// <summary>
	/// Gives control back to the page when the popup goes away.
	/// </summary>
	void OnDestroy()
	{
		// Covers a popup destroyed before initErrorControl stored a page, where reading the name
		// would throw.
		if (_parentObject != null) {
			SetBoxColliderActive (_parentObject.name, true);
		}
	}
	
	/// <summary>
	/// Records the page and error kind, turns the code into text, then blocks the page.
	/// </summary>
	public void initErrorControl(GameObject obj, ErrorType type, ERRNO errno)
	{
		
		_parentObject = obj;
		_errorType = type;
		_errno = errno;
		SetErrorPromptContent (_errno);
		// Order matters: every collider under the page is disabled first and the popup's own
		// collider is enabled afterwards. If the popup is a child of that page, the loop also
		// turns the popup's collider off, and the next line turns it back on so it stays
		// clickable.
		SetBoxColliderActive (_parentObject.name, false);
		this.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// 直接显示错误码数字
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="type">Type.</param>
	/// <param name="errno">Errno.</param>
	public void initErrorControl(GameObject obj, ErrorType type, int errno)
	{
		
		_parentObject = obj;
		_errorType = type;

		// Shows the number exactly as given, with no table lookup; for example 1234 is shown as
		// "1234". GetComponentInChildren also checks this object itself before its children.
		GetComponentInChildren<UILabel> ().text = errno.ToString ();

		// Same blocking sequence as the ERRNO overload, with the popup's own collider re-enabled
		// last for the same reason.
		SetBoxColliderActive (_parentObject.name, false);
		this.GetComponent<BoxCollider> ().enabled = true;
	}


	void SetErrorPromptContent(ERRNO errno)
	{
			// Always yields text: codes missing from the table get the fallback message with the
			// numeric value.
			string text = getErrorStringWithErrno (errno);
			GetComponentInChildren<UILabel> ().text = text;
	}

	/// <summary>
	/// 当按钮被点击之后做出相应的反馈
	/// </summary>
	/// <param name="Button">Button.</param>
	void ClickButtonEffect(GameObject Button)
	{
		
		string buttonName = Button.name;
		switch (buttonName)
		{
		// Unity names an instantiated copy of an object called ErrorPrompt with a "(Clone)"
		// suffix, so only clicks on the popup root reach clickEnter.
		case "ErrorPrompt(Clone)":
			clickEnter();
			break;

		default:
			break;
		}
	}

	void clickEnter()
	{
		switch (_errorType) {
		case ErrorType.warning:
			// Unblocks the page straight away; OnDestroy sets the same colliders to true again,
			// which has no further effect.
			SetBoxColliderActive(_parentObject.name,true);
			Destroy(gameObject);
			break;
		case ErrorType.error:
			// Destroy only takes effect at the end of the frame, so reloadGame is called while
			// this popup still exists.
			Destroy(gameObject);
			GameManager.Instance.reloadGame();
			break;
		}
	}
	/// <summary>
	/// 开启或关闭该界面的boxcollider组件
	/// </summary>
	void SetBoxColliderActive(string _page, bool _isActive)
	{

		// Only logs; the lookup below works from the _page argument, not from this field.
		if (null == _parentObject) {
			Debug.LogError ("parent is null");			
		}

		// GetComponentsInChildren includes the page object itself and, with default arguments,
		// skips inactive children, so colliders on inactive objects keep their state. If no object
		// has this name, Find returns null.
		BoxCollider[] boxParent = GameObject.Find (_page).GetComponentsInChildren<BoxCollider> ();
		for (int i=0; i<boxParent.Length; i++) {
			boxParent[i].enabled = _isActive;	
		}
	}

	/// <summary>
	/// 切换层，防止ngui 无法被点击
	/// </summary>
	void ChangeLayerForCulling()
	{
			// Uses the Player layer when some camera renders it and falls back to the NGUI layer
			// otherwise; NGUITools.SetLayer applies the layer to this object and all of its
			// children.
			var camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("Player"));
			if (camera != null)
			{
					NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("Player"));
			}
			else
			{
					NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("NGUI"));
			}
	}

	/// <summary>
	/// 根据错误码得到具体的文字
	/// </summary>
	/// <returns>文字</returns>
	/// <param name="errno">错误码</param>
	string getErrorStringWithErrno(ERRNO errno)
	{
		// Lookup table from error code to the message shown to the player, with EMRI_ and CE_
		// codes mixed. C# rejects two case labels with the same constant value, so an ERRNO member
		// that shares a value with one already listed can't get its own case here.
		string returnStr = null;
		switch (errno) {
		case ERRNO.EMRI_ACT_VAL_NO_ENOUGH:
			returnStr = "活动累计值不够";
			break;
		case ERRNO.EMRI_ACT_NO_TIME:
			returnStr = "不在活动时间内";
			break;
		case ERRNO.EMRI_WISH_LEFT_NUM_NO_ENOUGH:
			returnStr = "许愿次数不足，请明天再来吧";
			break;
		// CE_WISH_CD sits among the EMRI_ wish codes; case order has no effect on the result
		// because every label is a distinct value.
		case ERRNO.CE_WISH_CD:
			returnStr = "许愿CD中，请稍后再来吧";
			break;
		case ERRNO.EMRI_WISH_POINT_NO_ENOUGH:
			returnStr = "许愿点不够";
			break;	
		case ERRNO.EMRI_QUEST_START_NO_FINISH:
			returnStr = "任务没有完成";
			break;
		case ERRNO.EMRI_QUEST_GET_REWARD_FINISH:
			returnStr = "已经领取";
			break;
		case ERRNO.EMRI_QUEST_GET_REWARD_FAIL:
			returnStr = "领取失败";
			break;
		case ERRNO.EMRI_KEY_CODE_FAILL:
			returnStr = "激活码失效";
			break;
		case ERRNO.EMRI_KEY_CODE_USED:
			returnStr = "激活码已经使用";
			break;
		case ERRNO.EMRI_KEY_CODE_VOID:
			returnStr = "无效激活码";
			break;
		case ERRNO.EMRI_KEY_CODE_PAST:
			returnStr = "激活码过期";
			break;
		case ERRNO.EMRI_KEY_CODE_EARLY:
			returnStr = "请在兑换期间使用该激活码";
			break;
		case ERRNO.EMRI_KEY_CODE_SERVER:
			returnStr = "请在对应的服务器使用该兑换码";
			break;
		case ERRNO.EMRI_KEY_CODE_TYPE:
			returnStr = "该类型激活码已经兑换过";
			break;
		case ERRNO.EMRI_ANN_SET_ERROR:
			returnStr = "纪念碑设置的TXT文本为空";
			break;
		case ERRNO.EMRI_ANN_SET_LIMIT:
			returnStr = "纪念碑设置文本权限限制";
			break;
	
		// Codes are grouped loosely by feature. Where to add a new case is up to the maintainer;
		// only the enum value decides the match.
		case ERRNO.EMRI_AUTO_ADD_HP_LIMIT:
			returnStr = "回复体力上限";
			break;
		case ERRNO.EMRI_ACCOUNT_REPEAT:
			returnStr = "账号重复";
			break;
		case ERRNO.EMRI_ACCOUNT_BIND_RE:
			returnStr = "账号不能多次绑定";
			break;
		case ERRNO.EMRI_ACCOUNT_CODE_ERROR:
			returnStr = "账号密码错误";
			break;
		case ERRNO.EMRI_EQUIP_NOT_EXIST:
			returnStr = "操作的装备不存在";
			break;
		case ERRNO.EMRI_EQUIP_LEVEL_NOT_ADMIT:
			returnStr = "装备等级不符";
			break;
		case ERRNO.EMRI_LACK_GEM:
			returnStr = "锻造石数量不够";
			break;
		case ERRNO.EMRI_LACK_CORE_STONE:
			returnStr = "核心神石数量不够";
			break;
		case ERRNO.EMRI_EQUIP_POS_NOT_ADMIT:
			returnStr = "装备位置不对";
			break;
		case ERRNO.EMRI_EQUIP_ALREAD_TAKEOFF:
			returnStr = "该装备已经卸下";
			break;	
		case ERRNO.EMRI_ALREADY_SIGNIN_TODAY:
			returnStr = "今天已经签到过了";
			break;
		case ERRNO.EMRI_LAND_WAR_BADGE_TRADE_TYPE_ERROR:
			returnStr = "徽章兑换类型错误";
			break;
		case ERRNO.EMRI_LAND_WAR_OPEN_BOX_TYPE_ERROR:
			returnStr = "开启宝藏类型错误";
			break;
		case ERRNO.EMRI_BADGE_NUM_NO_ENOUGH:
			returnStr = "徽章数量不够";
			break;
		case ERRNO.EMRI_GET_BOX_ITEM_FAILL:
			returnStr = "获取宝藏物品失败";
			break;
		case ERRNO.EMRI_GET_BADGE_ID_ERROR:
			returnStr = "获取徽章ID有误";
			break;
		case ERRNO.EMRI_LAND_WAR_CHALLENGE_NUM_NO_ENOUGH:
			returnStr = "挑战次数不够";
			break;
		case ERRNO.EMRI_SKILL_NOT_EXIST:
			returnStr = "技能不存在";
			break;
		case ERRNO.EMRI_SKILL_LEVEL_IS_MAX:
			returnStr = "技能已经是最大等级";
			break;
		case ERRNO.EMRI_LACK_BELONG_SCROLL:
			returnStr = "专属卷轴不够";
			break;
		case ERRNO.EMRI_SKILL_ITEMID_INVALID:
			returnStr = "不能穿戴相同的技能";
			break;
		case ERRNO.EMRI_SKILL_LIMIT_NOT_ADMIT:
			returnStr = "未达到潜力或资质不允许升级";
			break;
		case ERRNO.EMRI_SING_NOT_EXIST:
			returnStr = "该符文不存在";
			break;
		case ERRNO.EMRI_SING_CHIP_NOT_EXIST:
			returnStr = "符文碎片不存在";
			break;
		case ERRNO.EMRI_SIGN_ON_OTHER_HERO:
			returnStr = "符文在其他英雄身上";
			break;
		case ERRNO.EMRI_SIGN_THIS_POS_HAVE_ONE:
			returnStr = "该位置已经有符文";
			break;
		case ERRNO.EMRI_SIGN_POS_IS_INVALID:
			returnStr = "位置不合法";
			break;	
		case ERRNO.EMRI_SIGN_UNINSTALL_TOOL_NOT_ENOUGH:
			returnStr = "拆卸枪不够";
			break;
		case ERRNO.EMRI_SIGN_SMELT_NOT_ENOUGH:
			returnStr = "熔炼点不够";
			break;
		case ERRNO.EMRI_ROLE_NOT_EXIST:
			returnStr = "该角色不存在";
			break;	
		case ERRNO.EMRI_LACK_STAR_CHIP:
			returnStr = "升星碎片不够";
			break;
		case ERRNO.EMRI_EXCEED_ROLE_LIMIT:
			returnStr = "达到角色个数上限";
			break;
		case ERRNO.EMRI_POSITION_NOT_MATCH:
			returnStr = "英雄站位不对";
			break;
		case ERRNO.EMRI_WEAR_SAME_EQUIP_INVALID:
			returnStr = "该装备已经穿上";
			break;
		case ERRNO.EMRI_WEAR_SAME_SKILL_INVALID:
			returnStr = "该技能已经装备上";
			break;
		case ERRNO.EMRI_HERO_ABILITY_NOT_ENOUGH:
			returnStr = "英雄能力值不够";
			break;
		case ERRNO.EMRI_EXP_BALL_NOT_ENOUGH:
			returnStr = "水晶球不够";
			break;
		case ERRNO.EMRI_HERO_STAR_LV_IS_MAX:
			returnStr = "英雄星级已经是最大";
			break;
		case ERRNO.EMRI_EXCEED_BATTLE_LIMIT:
			returnStr = "达到每日的关卡上限";
			break;
		case ERRNO.EMRI_BATTLE_NOT_NEXT:
			returnStr = "关卡不存在";
			break;
		case ERRNO.EMRI_NOT_ADMIT_RESET_ATTACK_TIMES:
			returnStr = "没有达到关卡重置条件";
			break;
		case ERRNO.EMRI_NOT_ADMIT_RESET_CLEAR_TIMES:
			returnStr = "没有达到副本扫荡重置条件";
			break;
		case ERRNO.EMRI_BATTLE_GET_COIN_INVALID:
			returnStr = "该关卡获得的金币数不合法";
			break;
		case ERRNO.EMRI_ONE_BATTLE_CONSUME_TIME_INVALID:
			returnStr = "该关卡战斗使用时间不合法";
			break;
		case ERRNO.EMRI_BATTLE_NOT_START:
			returnStr = "战斗并未开始";
			break;
		case ERRNO.EMRI_NOT_ENOUGH_STAR:
			returnStr = "没有足够的星数";
			break;	
		case ERRNO.EMRI_HAVE_GET_FULL_STAR_REWARD:
			returnStr = "已经领取满星奖励";
			break;
		case ERRNO.EMRI_NOT_ENOUGH_CLEAR_TIMES:
			returnStr = "扫荡次数不足";
			break;
		case ERRNO.EMRI_USER_NOT_REGISTER:
			returnStr = "该用户名未注册";
			break;
		case ERRNO.EMRI_USER_ALREADY_REGISTER:
			returnStr = "该用户名已经注册";
			break;
		case ERRNO.EMRI_PASSWORD_DISMATCH:
			returnStr = "密码不匹配";
			break;
		case ERRNO.EMRI_ONE_ACCOUNT_ONE_SVR:
			returnStr = "已经创建过该服务器的账号";
			break;
		case ERRNO.EMRI_HAVE_THIS_NAME:
			returnStr = "该用户名已经被使用";
			break;
		case ERRNO.EMRI_REACH_MAX_REG_NUM_PER_SVR:
			returnStr = "达到单服注册用户上限";
			break;
		case ERRNO.EMRI_LACK_GOLD:
			returnStr = "钻石不足";
			break;
		case ERRNO.CE_ACCOUNT_LESS:
			// The length limit of 7 appears only in the message text; nothing in this method
			// checks it, so the text and the real rule have to be kept in step by hand.
			returnStr = "账号长度必须不小于7，请重新输入！";
				break;
		case ERRNO.CE_PASSWORD_LESS:
			returnStr = "密码长度必须不小于7，请重新输入！";
				break;
		case ERRNO.CE_ACC_PASS_DISMATCH:
			returnStr = "确认密码与密码不相同，请重新输入！";
				break;
		case ERRNO.CE_SKILL_MAX:
			returnStr = "此技能已经达到满级！";
			break;
		case ERRNO.CE_GOLD_LESS:
			returnStr = "金币不足！";
			break;
		case ERRNO.CE_NO_NAME:
			returnStr = "还没输入您的新昵称！";
			break;
		case ERRNO.CE_MAX_NAME:
			returnStr = "有中文字符,字符长度不能大于七!";
			break;
		// The 100-diamond figure is message text only, like the length limit above.
		case ERRNO.CE_DIAMOND_LESS_100:
			returnStr = "您的钻石不足100，无法改名！";
			break;
		// Several codes produce near-identical texts, such as server busy, maintenance and full,
		// so the message alone may not tell the player which case occurred.
		case ERRNO.EMRI_SERVER_BUSY:
			returnStr = "服务器繁忙";
				break;
		case ERRNO.CE_UPGRADE_SKILL_FAIL:
			returnStr = "技能升级失败，请重新升级！";
				break;
		case ERRNO.CE_POSITION_SET:
			returnStr = "没上阵英雄是无法愉快玩耍的哦!";
				break;
		case ERRNO.CE_POSITION_SETFULL:
			returnStr = "上阵英雄已达上限！";
				break;
		case ERRNO.CE_BASE_SKILL_NOT:
			returnStr = "您还未获得基础技能！";
		   break;
		case ERRNO.CE_SPECIAL_SKILL_NOT:
			returnStr = "您还未获得特殊技能！";
		   break;
		case ERRNO.CE_BATTLE_ORDINARY_NOTOPEN:
			returnStr = "该关卡一般难度的回合还未打开，您不能参与战斗！";
		   break;
		case ERRNO.CE_BATTLE_HARD_NOTOPEN:
			returnStr = "该关卡困难级难度的回合还未打开，您不能参与战斗！";
		   break;
		case ERRNO.CE_BATTLE_ORDINARY_NOT:
			returnStr = "该关卡没有一般难度的回合！";
		   break;
		case ERRNO.CE_BATTLE_BOUT_NOTOPEN:
			returnStr = "该回合还未打开！";
		   break;
		case ERRNO.CE_BATTLE_WIPEOUT_NOT:
			returnStr = "您今天的扫荡机会已经用完！";
		   break;
		case ERRNO.CE_BATTLE_BATTLE_NOT:
			returnStr = "您今天该关卡的战斗机会已经用完！";
		   break;
		case ERRNO.CE_LIFE_NOT:
			returnStr = "体力不够！";
		   break;	
		case ERRNO.EMRI_PARAMETER_ERROR:
			returnStr = "参数错误";
			break;
		case ERRNO.EMRI_DAY_FREE_TIMES_NOT_ENOUGH:
			returnStr = "免费领取次数已经用完";
			break;
		case ERRNO.EMRI_CD_TIME_INVALID:
			returnStr = "cd时间未到";
			break;
		case ERRNO.EMRI_ATTACK_TIMES_NOT_ENOUGH:
			returnStr = "战斗次数不够";
			break;
		case ERRNO.EMRI_ALTAR_SCORE_NOT_ENOUGH:
			returnStr = "积分不够";
			break;	
		case ERRNO.EMRI_ALTAR_HAVE_THIS_HERO:
			returnStr = "已经有该英雄";
			break;
		case ERRNO.EMRI_ALTAR_HERO_CHIPS_NOT_ENOUGH:
			returnStr = "英雄魂魄数不够";
			break;
		case ERRNO.CE_NOT_ENOUGH_ATTACKTIME:
			returnStr = "战斗次数不足，请继续努力";
			break;
		case ERRNO.CE_NOT_SOUL:
			returnStr = "还未获得任何英雄魂魄";
		    break;
		case ERRNO.CE_NOT_REWARD:
			returnStr = "该奖励已消散";
			break;
		case ERRNO.EMRI_TAVERN_ITEM_NOT_ENOUGH:
			returnStr = "时光精华不足";
		    break;
		case ERRNO.EMRI_TAVERN_REWARD_NOT_EXIST:
			returnStr = "奖励不存在";
		    break;
		case ERRNO.CE_NOT_ENOUGH_PLAYERGRADE:
			returnStr = "玩家等级不足，努力升级吧！";
		    break;
		case ERRNO.EMRI_MINE_NOT_EXIST:
			returnStr = "矿山不存在";
			break;
		case ERRNO.EMRI_MINE_STATUS_INVALID:
			returnStr = "矿山状态非法";
			break;
		case ERRNO.EMRI_MINE_GAIN_ITEM_IN_CD:
			returnStr = "收取矿石时间未到";
			break;
		case ERRNO.EMRI_MINE_FRESH_ITEM_NOT_ENOUGH:
			returnStr = "刷新令不够";
		    break;
		case ERRNO.CE_NOT_PLUNDER_SIGNMINE:
			returnStr = "未发现掠夺对象";
		    break;
		case ERRNO.CE_NOT_REPORT_SIGNMINE:
			returnStr = "还没有符文之地的战报信息";
		    break;
		case ERRNO.EMRI_MINE_ROB_MINE_TIMES_NOT_ENOUGH:
			returnStr = "掠夺次数达到上限";
			break;
		case ERRNO.EMRI_MINE_START_MINE_TIMES_NOT_ENOUGH:
			returnStr = "开采次数达到上限";
			break;
		case ERRNO.EMRI_STAR_TREE_PICK_COUNT_LIMIT:
			returnStr = "星树采摘次数上限";
			break;
			
		case ERRNO.EMRI_STAR_TREE_IN_CD:
			returnStr = "采摘还有CD时间";
			break;
			
		case ERRNO.EMRI_STAR_TREE_SUBMITQUEST_TYPE_ERORR:
			returnStr = "提交任务的方式错误(异常数据)";
			break;
			
		case ERRNO.EMRI_STAR_TREE_SUBMITQUEST_ITEM_NO_ENOUGH:
			returnStr = "提交任务所需物品数量不够";
			break;
			
		case ERRNO.EMRI_MINE_NO_BATTLE_HERO:
			returnStr = "没有上阵英雄";
			break;
			
		case ERRNO.EMRI_CHIP_ROB_COMPOUND_NO_ENOUGH:
			returnStr = "合成需要碎片数量不够";
			break;
		case ERRNO.EMRI_CHIP_ROB_COM_ITEM_NUM_NO_ENOUGH:
			returnStr = "合成物品拼合次数不够";
			break;
		case ERRNO.EMRI_CHIP_ROB_POINT_NO_ENOUGH:
			returnStr = "掠夺点不够";
			break;
		case ERRNO.EMRI_CHIP_ROB_COUNT_NO_ENOUGH:
			returnStr = "掠夺次数不够";
			break;
		case ERRNO.EMRI_CHIP_ROB_GET_DATA_ERROR:
			returnStr = "无法获取掠夺对象信息";
			break;
		case ERRNO.EMRI_CHIP_ROB_ADD_CHIP_FAILL:
			returnStr = "添加碎片失败";
			break;
		case ERRNO.EMRI_SPORT_HAVE_REWARD_HONOR:
			returnStr = "每日荣誉奖励已经领取过";
			break;
		case ERRNO.EMRI_SPORT_BATTLE_TIMES_NOT_ENOUGH:
			// Gives the same text as EMRI_LAND_WAR_CHALLENGE_NUM_NO_ENOUGH; the two codes read the
			// same to the player.
			returnStr = "挑战次数不够";
			break;
		case ERRNO.EMRI_SPORT_BATTLE_NOT_START:
			returnStr = "挑战没有开始";
			break;
		case ERRNO.EMRI_SPORT_ADD_BATTLE_TIMES_NOT_ENOUGH:
			returnStr = "添加挑战次数已达上限";
			break;
		case ERRNO.EMRI_SPORT_ITEM_NOT_ENOUGH:
			returnStr = "挑战令不够";
			break;
		case ERRNO.EMRI_SPORT_HONOR_NOT_ENOUTH:
			returnStr = "荣誉值不够";
			break;
		case ERRNO.EMRI_SPORT_HONOR_BUY_TIMES_NOT_ENOUTH:
			returnStr = "荣誉购买次数不够";
			break;
		case ERRNO.EMRI_SPORT_HONOR_BUY_IN_CD:
			returnStr = "商品处于cd中";
			break;
		case ERRNO.CE_NOT_ENOUGH_ADDPHY:
			// CE_NOT_ENOUGH_ADDPHY and CE_NOT_ENOUGH_ADDCOIN map to the same text, so the player
			// can't tell from the message which daily count ran out.
			returnStr = "今日次数已用完";
			break;
		case ERRNO.CE_NOT_ENOUGH_ADDCOIN:
			returnStr = "今日次数已用完";
			break;
		case ERRNO.EMRI_ADD_HP_LIMIT:
			returnStr = "增加体力次数上限";
			break;
		case ERRNO.EMRI_ADD_MONEY_LIMIT:
			returnStr = "增加金钱次数上限";
			break;
		case ERRNO.EMRI_EAT_TIME_ERROR:
			returnStr = "饮品吃的时间错误";
			break;
		case ERRNO.EMRI_EAT_ALREADY:
			returnStr = "该时间段吃过了";
			break;
		case ERRNO.EMRI_EAT_TIME_ERROR_ALREADY:
			returnStr = "时间错误或者吃过了";
			break;
		case ERRNO.CE_NOT_OPEN:
			returnStr = "尚未开启，敬请期待";
		    break;
		case ERRNO.CE_NOT_ENOUGH_LOUDSPEAKER:
			returnStr = "发言需要消耗一个小喇叭!";
		    break;
		case ERRNO.EMRI_TRADE_DOLOGIC_ERROR:
			returnStr = "交易所执行逻辑错误";
			break;
		case ERRNO.EMRI_TRADE_SEND_ERROR:
			returnStr = "交易所返回客户端错误";
			break;
		case ERRNO.EMRI_TRADE_EX_TOTAL_LIMIT:
			returnStr = "交易所兑换总额金钱上限";
			break;
		case ERRNO.EMRI_TRADE_CASH_NO_ENOUGH:
			returnStr = "交易所(购买/兑换)所需美刀不够";
			break;
		case ERRNO.EMRI_TRADE_BUY_ITEM_NUM_LIMIT:
			returnStr = "交易所所能购买的物品数量达到上限";
			break;
		case ERRNO.EMRI_TRADE_FREE_CASH_NUM_LIMIT:
			returnStr = "交易所免费赠送总资产限额";
			break;
		case ERRNO.EMRI_OPEN_BOX_POINT_NO_ENOUGH:
			returnStr = "积分不足";
			break;
		case ERRNO.CE_NAME_NOT_LEGAL:
			returnStr = "你输入的名字中包含特殊字，请重新输入";
		    break;
		case ERRNO.CE_SELL_NOT_ENOUGH_MEIDAO:
			// The minimum amount quoted here is text only and isn't checked in this method.
			returnStr = "兑换金币最低需要1亿美刀";
		    break;
		case ERRNO.EMRI_TRADE_GET_NOWPRICE_FAILL:
			returnStr = "获取当前价格失败";
			break;
		case ERRNO.EMRI_TRADE_SELL_ITEM_NO_EXIST:
			returnStr = "出售的物品不存在";
			break;
		case ERRNO.EMRI_TRADE_RAM_NO_EXIST:
			returnStr = "交易所内存块不存在";
			break;
		case ERRNO.EMRI_TRADE_PLAYER_NO_EXIST:
			returnStr = "交易所找不到自己数据";
			break;
		case ERRNO.EMRI_LACK_COIN:
			returnStr = "缺少金币";
			break;
		case ERRNO.EMRI_LACK_LIFE:
			returnStr = "体力不足";
			break;
		// EMRI_FIX_SERVER and EMRI_SERVER_MAINTENANCE further down are separate codes with
		// different texts.
		case ERRNO.EMRI_FIX_SERVER:
			returnStr = "服务器维护!";
			break;
		case ERRNO.EMRI_FORMAT_LEVEL_INVALID:
			returnStr = "阵法等级不合法";
			break;
		case ERRNO.EMRI_T_SERVER:
			returnStr = "当前账号在另外地方登陆";
			break;
		case ERRNO.EMRI_LACK_FORMAT_ITEM:
			returnStr = "缺少阵法残页";
			break;
		case ERRNO.EMRI_ITEM_NO_FIND_ERROR:
			returnStr = "没有找到该物品";
			break;
		case ERRNO.EMRI_ITEM_NUM_NO_ENOUGH:
			returnStr = "物品不足";
			break;
		case ERRNO.EMRI_ITEM_OPEN_TYPE_ERROR:
			returnStr = "物品开启类型错误";
			break;
		case ERRNO.EMRI_UP_LV_HAVE_TO_RECEIVE:
			returnStr = "已经领取该礼包";
			break;
		case ERRNO.EMRI_RE_NAME_ERROR:
			returnStr = "已经有该昵称";
			break;
		case ERRNO.EMRI_VIP_GIFT_ALREADY_FINISH:
			returnStr = "VIP的礼包已经领取过了";
			break;
		case ERRNO.EMRI_VIP_LV_ERROR:
			returnStr = "客户端发送VIP等级错误";
			break;
		case ERRNO.EMRI_LACK_TICKET:
			returnStr = "缺少点卷";
			break;
		case ERRNO.EMRI_PACK_FULL:
			returnStr = "背包已满";
			break;
		case ERRNO.EMRI_LEVEL_NOT_ADMIT:
			returnStr = "该功能的等级未达到";
			break;
		case ERRNO.EMRI_USER_LOCKED:
			returnStr = "该区的账号已经被封";
			break;
		case ERRNO.EMRI_USER_SHUTUP:
			returnStr = "该区的账号被禁止发言";
			break;
		case ERRNO.EMRI_GRID_IS_FULL:
			returnStr = "你的背包已经满了，请清理";
			break;
		case ERRNO.EMRI_LACK_MERGE_GEM:
			returnStr = "合成宝石不够";
			break;
		case ERRNO.EMRI_PLAYER_LV_NO_ENOUGH:
			returnStr = "玩家等级不够";
			break;
		case ERRNO.EMRI_LV_BOSS_MAX_PLAN_LIMIT:
			returnStr = "到达最高关卡(全部通关)";
			break;
		case ERRNO.EMRI_HERO_INHERIT_NOT_ENOUGH:
			returnStr = "继承卷轴不够";
			break;
		case ERRNO.EMRI_ITEM_NO_ENOUGH:
			returnStr = "物品不存在";
			break;
		case ERRNO.EMRI_CHIP_ROB_COM_ITEMID_ERROR:
			returnStr = "合成物品itemid不能错误";
			break;
		case ERRNO.EMRI_CHIP_ROB_COM_ITEMID_TYPE_ERROR:
			returnStr = "合成物品类型错误";
			break;
		case ERRNO.EMRI_CHIP_ROB_COM_ITEM_QUALITY_ERROR:
			returnStr = "合成物品品级错误";
			break;
		case ERRNO.EMRI_CHIP_ROB_COM_ITEM_NUM_UPDATE_ERROR:
			returnStr = "更新拼合次数有误";
			break;
		case ERRNO.EMRI_CHIP_ROB_COM_ITEM_ID_NO_SCOPE:
			returnStr = "不在合成物品的id范围内";
			break;
		case ERRNO.EMRI_CHIP_ROB_CHIP_ID_ERROR:
			returnStr = "碎片id错误";
			break;
		case ERRNO.EMRI_CHIP_ROB_ROBOT_ERROR:
			returnStr = "机器人配置有误";
			break;
		case ERRNO.EMRI_SHOP_LIMIT_NUM_LIMIT:
			returnStr = "购买该商品次数上限";
			break;
		case ERRNO.EMRI_BUY_NUM_INVALID:
			returnStr = "购买个数不合法";
			break;
		case ERRNO.EMRI_LOAD_BASE_INFO_FAILED:
			returnStr = "拉取玩家基本数据错误";
			break;
		case ERRNO.EMRI_LOAD_SKILL_INFO_FAILED:
			returnStr = "拉取玩家技能数据错误";
			break;
		case ERRNO.EMRI_LOAD_EQUIP_INFO_FAILED:
			returnStr = "拉取玩家装备数据错误";
			break;
		case ERRNO.EMRI_LOAD_SIGN_INFO_FAILED:
			returnStr = "拉取玩家符文数据错误";
			break;
		case ERRNO.EMRI_LOAD_ITEM_INFO_FAILED:
			returnStr = "拉取玩家道具数据错误";
			break;
		case ERRNO.EMRI_LOAD_ACCOUNT_INFO_FAILED:
			returnStr = "拉取玩家账号数据错误";
			break;
		case ERRNO.EMRI_LOAD_QUEST_INFO_FAILED:
			returnStr = "拉取玩家任务数据错误";
			break;
		case ERRNO.EMRI_LOAD_MAIL_INFO_FAILED:
			returnStr = "拉取玩家邮件数据错误";
			break;
		case ERRNO.EMRI_LOAD_USER_INFO_FAILED:
			returnStr = "拉取玩家用户数据错误";
			break;
		case ERRNO.EMRI_LOAD_FRIEND_INFO_FAILED:
			returnStr = "拉取玩家朋友数据错误";
			break;
		case ERRNO.EMRI_GET_HERO_INFO_FALIED:
			returnStr = "拉取英雄个人信息失败";
			break;
			
		case ERRNO.EMRI_REQ_NOT_EQUAL_RSP:
			returnStr = "向regsvr请求的和返回的个数不相等";
			break;
		case ERRNO.EMRI_GET_HERO_STATUS_INFO_FALIED:
			returnStr = "拉取英雄个人状态信息失败";
			break;
		case ERRNO.EMRI_LOAD_KEYCODE_INFO_FAILED:
			returnStr = "拉取激活码数据失败";
			break;
		case ERRNO.EMRI_SAVE_FAILED:
			returnStr = "写数据库失败";
			break;
		case ERRNO.EMRI_MULTI_LOGIN:
			returnStr = "玩家重复登录";
			break;
		case ERRNO.EMRI_QQLOGIN_CHECK_FAILED:
			returnStr = "玩家身份认证失败";
			break;
		case ERRNO.EMRI_SERVER_MAINTENANCE:
			// The 5-minute wait is fixed text and isn't derived from any value.
			returnStr = "游戏更新中，请5分钟后再试";
			break;
		case ERRNO.EMRI_SYSTEM_ERROR:
			returnStr = "系统致命错误";
			break;
		case ERRNO.EMRI_TIME_OUT:
			returnStr = "系统超时";
			break;
		case ERRNO.EMRI_CONFIG_ERROR:
			returnStr = "配置错误";
			break;
		case ERRNO.EMRI_SERVER_FULL:
			returnStr = "服务器人数已满，请选择其它服";
			break;
		case ERRNO.CE_SKILL_FULL:
			returnStr = "技能容器已满";
		   break;
		case ERRNO.CE_EQUIP_FULL:
			returnStr = "装备容器已满";
		   break;
		default:
			// Codes without a case fall back to this prefix plus the numeric enum value. For
			// example, an unmapped code whose value is 42 shows the prefix followed by 42, so a
			// new code appears as a number until a case is added.
			returnStr = "客户端未记录该错误码:"+(int)errno;
			break;
		}

		// Never null: every branch of the switch, including default, assigns returnStr.
		return returnStr;
	}
}
