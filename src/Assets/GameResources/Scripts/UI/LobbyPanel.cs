/*
 * Runs the lobby screen. Init caches configs, child nodes and the five level nodes once; Show
 * refreshes them each time the panel opens, runs the tutorial overlays, loads the current level
 * and plays the enter animation. A DART_THROW event starts the leave sequence through OnPlay,
 * which dispatches GAME_START and hides the panel after half a second. Tutorial progress lives in
 * the PlayerPrefs keys guideState, _canGuide and _canBombGuide. guideNodeClick closes an overlay
 * only after guideState turns 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using LitJson;

public class LobbyPanel : IPanel
{
	Game _game;
	SaveJson _userData;
	LevelInfo levelInfo;
	/// <summary>
	/// Becomes 1 once a tutorial overlay has shown long enough to be dismissed. It is loaded from
	/// PlayerPrefs in Init, so a saved 1 lets clicks close overlays right away.
	/// </summary>
	int _guideState = 0;

	GameObject _go;
	Animator _animator;
	GameObject _hint;
	GameObject _guideNode;
	GameObject scrollcircle;

	Image _progress;

	HandCtrl _handCtrl;
	List<LevelNodeUI> _levels = new List<LevelNodeUI>();
	/// <summary>
	/// Fill amount of the level bar for each position 0 to 4 within the current block of five
	/// levels.
	/// </summary>
	float[] _progressPos = new float[5]{0.2f, 0.4f, 0.5f, 0.7f, 0.8f};
    JsonData _languageJson;
	/// <summary>
	/// Copies of the PlayerPrefs flags, read on each Show: 1 means the tutorial may still play, 9
	/// marks it as already shown.
	/// </summary>
	private int _canGuide = 1;
	private int _canBombGuide = 1;
	/// <summary>
	/// Handle to the looping chicken tutorial, so guideNodeClick can stop it.
	/// </summary>
	private Coroutine _chickenRoutine;

	public override void Init()
	{
		base.Init();
        _languageJson = Manager.Get<Language>().GetLanguageJson();
		_guideState = PlayerPrefs.GetInt("guideState",0);
		// An unset key reads as 0, so on first launch both tutorial flags are seeded to 1
		// (pending).
		if (PlayerPrefs.GetInt("_canGuide") == 0)
		{
			PlayerPrefs.SetInt("_canGuide",1);
		}
		if (PlayerPrefs.GetInt("_canBombGuide") == 0)
		{
			PlayerPrefs.SetInt("_canBombGuide",1);
		}
		_userData = Manager.Get<ConfigManager>().Get<UserConfig>().GetData();
		_game = Manager.Get<Game>();
		levelInfo = Manager.Get<ConfigManager>().Get<LevelInfo>();
		_animator = gameObject.GetComponent<Animator>();
		_progress = transform.Find("Levelbar/progress").GetComponent<Image>();
		_handCtrl = transform.Find("HandNode").GetComponent<HandCtrl>();
		_guideNode = transform.Find("GuideNode").gameObject;
		_guideNode.SetActive(false);
		scrollcircle = GameObject.Find("GameRoot/UIRoot/ScrollCircle");

		// The listener is added once here; OnPlay ignores the event while the panel is inactive or
		// already closing.
		Manager.Get<EventSystem>().AddListener(GameEvent.DART_THROW, (evt, data) => {
			OnPlay();
		});


		// Expects children Level1 to Level5 under Levelbar, in the same index order as
		// _progressPos.
		for (int i = 0; i < 5; i++)
		{
			LevelNodeUI node = transform.Find("Levelbar/Level"+(i+1)).GetComponent<LevelNodeUI>();
			node.Init();
			_levels.Add(node);
		}
	}

	/// <summary>
	/// Shows the block of five levels holding the current one. For levelIndex 7, lev is 2 and first
	/// is 5, so the bar fills to 0.5, the nodes show levels 6 to 10, and 6 and 7 are marked done.
	/// Past the last level nothing is changed.
	/// </summary>
	public void SetLevels()
	{
		int levelIndex = Manager.Get<ConfigManager>().Get<UserConfig>().GetData().levelIndex;
		if(levelIndex < Manager.Get<ConfigManager>().Get<LevelConfig>().GetLevelCount())
		{
			int lev = levelIndex % 5;
			int first = levelIndex - lev;
			_progress.fillAmount = _progressPos[lev];
			for (int i = 0; i < 5; i++)
			{
				int level = first + i;
				_levels[i].SetLevel(level + 1,Manager.Get<ConfigManager>().Get<LevelConfig>().GetLevel(level));
				_levels[i].SetDone(level + 1 <= levelIndex);
			}
		}
	}
	void Update()
	{
	}
	
	public override void Show(object[] list)
	{
		base.Show(list);
        _canGuide = PlayerPrefs.GetInt("_canGuide");
		_canBombGuide = PlayerPrefs.GetInt("_canBombGuide");
		// The overlay starts hidden; userGuide reopens it only if a pending tutorial applies to
		// the current level.
		_guideNode.SetActive(false);
		//判断引导节点游戏一旦加载就开启
		userGuide();
		SetLevels();

		// 播放入场动画
		_animator.Play("lobbyEnter");
		int level = Manager.Get<ConfigManager>().Get<UserConfig>().GetData().levelIndex;
        //背景皮肤需要设置
		int curSkin = Manager.Get<ConfigManager>().Get<UserConfig>().GetData().usingScenes - 1000 + 1;
		Manager.Get<UIManager>().Get("LoadingPanel").GetComponent<LoadingPanel>().CreateScene(curSkin);
		// 如果已通关全部关卡，则显示完成通知
		if(level >= Manager.Get<ConfigManager>().Get<LevelConfig>().GetLevelCount())
		{
			transform.Find("allFinish").gameObject.SetActive(true);
		}
		_game.LoadLevel(level);
		checkHandCtrl(level);
		Dictionary<string,object> _data = new Dictionary<string,object>();
		_data.Add("level",level.ToString());
		TapDB.onEvent("enter_lobby",_data);
        //bottom btn Banner ad
		Manager.Get<OpenedSDK>().MyShowBannerAd();
	}

	/// <summary>
	/// Shows the hand hint only on the first three levels, each with its own Run arguments.
	/// </summary>
	private void checkHandCtrl(int level)
	{
		_handCtrl.gameObject.SetActive(level < 3);
		if(level == 0){
			_handCtrl.Run(0,10);
		}else if(level == 1){
			_handCtrl.Run(-10,10);
		}else if(level == 2){
			_handCtrl.Run(10,10);
		}
	}
	private void showHand()
	{
		
	}

	/// <summary>
	/// Stops a second DART_THROW from starting another leave sequence before the first has hidden
	/// the panel.
	/// </summary>
	bool closing = false;
	public void OnPlay()
	{
		if (gameObject.activeSelf && !closing)
		{
			closing = true;
			StartCoroutine(OnStart());
		}
	}

	IEnumerator OnStart()
	{
		Manager.Get<EventSystem>().Dispatch(GameEvent.GAME_START);
		// 播放出场动画
		_animator.Play("lobbyLeave");
		//隐藏手指
		_handCtrl.gameObject.SetActive(false);
		// Lets the leave animation play before the panel is hidden.
		yield return new WaitForSeconds(0.5f);
		Hide();
		closing = false;
	}

	public void OnSetting()
	{
		Manager.Get<UIManager>().Show("SettingPanel");
	}

	public void OnShop()
	{
		Manager.Get<UIManager>().Show("ShopPanel");
	}

	public void OnSkill()
	{
		Utils.ShowHintMessage(_languageJson["notOpen"].ToString());
	}
	/// <summary>
	/// Plays the bomb tutorial when the level has a bomb item and the flag is 1. It writes 9 to
	/// PlayerPrefs, but the cached field keeps its value until the next Show.
	/// </summary>
	private void bombGuide(int level)
	{
		var _hasBomb = levelInfo.GetIsHaveGoodsType(ItemType.Bomb, level);
		if(_hasBomb && _canBombGuide == 1)
		{
			PlayerPrefs.SetInt("_canBombGuide", 9);
			scrollcircle.SetActive(false);
			_guideNode.SetActive(true);
			GameObject bombparent =_guideNode.transform.Find("bomb").gameObject;
			bombparent.SetActive(true);
			bombparent.GetComponent<Animator>().Play("bombUI", 0, 0);
			StartCoroutine(stopBomb());
		}
	}

	/// <summary>
	/// After 1.5 seconds the bomb overlay becomes dismissable: next is shown and guideState 1 is
	/// saved.
	/// </summary>
	IEnumerator stopBomb()
	{
		yield return new WaitForSeconds(1.5f);
		GameObject next =_guideNode.transform.Find("next").gameObject;	
		next.SetActive(true);
		_guideState = 1;
		PlayerPrefs.SetInt("guideState",1);
	}

	private void userGuide()
	{
		int curLv = Manager.Get<ConfigManager>().Get<UserConfig>().GetData().levelIndex;
		// Both tutorials test the level id from LevelConfig, not the raw levelIndex. The chicken
		// check runs first, so if both apply, the bomb overlay opens on the same node.
		int id = Manager.Get<ConfigManager>().Get<LevelConfig>().GetLoadLevelJson(curLv);
		chickenGuide(id);	
		bombGuide(id);	
	}

	/// <summary>
	/// Starts the looping enemy tutorial when the level has an enemy and the flag is 1. It hides
	/// the scroll circle and saves 9 so the tutorial won't start again.
	/// </summary>
	private void chickenGuide(int level)
	{
		var _hasChicken = levelInfo.GetIsHaveGoodsType(ItemType.Enemy, level);
		if(!_hasChicken || _canGuide != 1 )
		{
			return ;
		}
		scrollcircle.SetActive(false);
		PlayerPrefs.SetInt("_canGuide", 9);
		_guideNode.SetActive(true);
		GameObject next =_guideNode.transform.Find("next").gameObject;	
		GameObject hit =_guideNode.transform.Find("hit").gameObject;	
		GameObject pick =_guideNode.transform.Find("pick").gameObject;	
		GameObject bombparent =_guideNode.transform.Find("bomb").gameObject;	
		_chickenRoutine = StartCoroutine(chickenAnim(hit,next,pick,0));
		
	}


	/// <summary>
	/// Loops until guideNodeClick stops it. Each pass of about four seconds reveals pick, then hit,
	/// step by step, then hides the children and shows next. Only the first pass sets guideState to
	/// 1.
	/// </summary>
	IEnumerator chickenAnim(GameObject hit,GameObject next,GameObject pick,int count)
	{
		while (true)
		{
			count +=1;
			hit.SetActive(true);
			pick.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			pick.transform.Find("1").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			pick.transform.Find("2").gameObject.SetActive(true);
			yield return new WaitForSeconds(1.0f);
			hit.transform.Find("1").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			hit.transform.Find("2").gameObject.SetActive(true);
			if (count == 1)
			{
				yield return new WaitForSeconds(0.5f);
				next.SetActive(true);	
				_guideState = 1;
				PlayerPrefs.SetInt("guideState",1);
			}
			yield return new WaitForSeconds(1.0f);
			guideNodeChildrenHide();
			_guideNode.transform.Find("next").gameObject.SetActive(true);
			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Resets every overlay child, including the numbered steps, so the next pass or the next
	/// showing starts blank.
	/// </summary>
	private  void guideNodeChildrenHide()
	{
		GameObject next =_guideNode.transform.Find("next").gameObject;	
		GameObject hit =_guideNode.transform.Find("hit").gameObject;	
		GameObject pick =_guideNode.transform.Find("pick").gameObject;
		GameObject bombparent =_guideNode.transform.Find("bomb").gameObject;	
		GameObject pick1 =pick.transform.Find("1").gameObject;
		GameObject pick2 =pick.transform.Find("2").gameObject;
		GameObject hit1 =hit.transform.Find("1").gameObject;
		GameObject hit2 =hit.transform.Find("2").gameObject;
		next.SetActive(false);
		bombparent.SetActive(false);
		pick1.SetActive(false);
		pick2.SetActive(false);
		pick.SetActive(false);
		hit1.SetActive(false);
		hit2.SetActive(false);
		hit.SetActive(false);
	}

	/// <summary>
	/// Ignored until guideState is 1. After that it restores the scroll circle, stops the loop and
	/// hides the whole overlay.
	/// </summary>
	public void guideNodeClick()
	{
		if (_guideState == 0) {
			return;
		}
		scrollcircle.SetActive(true);
		if (_chickenRoutine != null)
		{
			StopCoroutine(_chickenRoutine);
			_chickenRoutine = null;
		}
		guideNodeChildrenHide();
		_guideNode.SetActive(false);
	}
}
