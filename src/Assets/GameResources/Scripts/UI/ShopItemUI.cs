/*
 * One shop entry for a skin, weapon or scene. Set fills in the price and icon from its
 * ShopJsonObjects and chooses which controls show by searching the matching owned list in user
 * data. onBuy and onUse change that user data, then call Set again to redraw. Both dispatch game
 * events and log a TapDB analytics event. Init must run first to cache the children and user data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;

public class ShopItemUI : MonoBehaviour
{
	private GameObject _buyBtn;
	private GameObject _useBtn;
	private GameObject _inUse;
	private Text _currency;
	private Image _icon;
	private GameObject _bottom;

	private ShopJsonObjects _data;
	private SaveJson _userData;

	public void Init()
	{
		_buyBtn = transform.Find("buyBtn").gameObject;
		_useBtn = transform.Find("useBtn").gameObject;
		_inUse = transform.Find("inUse").gameObject;
		_bottom = transform.Find("bottom").gameObject;
		_icon = transform.Find("icon").gameObject.GetComponent<Image>();
		_currency = transform.Find("bottom/text").GetComponent<Text>();
		EventTriggerListener.Get(_buyBtn).onClick = (GameObject go)=>{onBuy(go);};
		EventTriggerListener.Get(_useBtn).onClick = (GameObject go)=>{onUse();};
		_userData = Manager.Get<ConfigManager>().Get<UserConfig>().GetData();
	}

	public void Set(ShopJsonObjects data,bool inUse)
	{
		// A null entry hides the slot and leaves the earlier _data in place.
		if (data == null)
		{
			gameObject.SetActive(false);
			return;
		}
		_data = data;

		_inUse.SetActive(inUse);

		_currency.text = data.price.ToString();
		_icon.sprite = null;
		// data.icon is a Resources path to a texture; the sprite covers the whole texture with a
		// centred pivot.
		Texture2D texture = Resources.Load(data.icon) as Texture2D;
		_icon.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

		gameObject.SetActive(true);
		//判断当前对象是否已购买
		bool has = false;
		if (_data.type == "skin")
		{
			for (int i = 0; i < _userData.skins.Count; i++)
			{
				if (_userData.skins[i] == _data.id)
				{
					has = true;
					break;
				}
			}
			_useBtn.SetActive(has && _data.id != _userData.usingSkin);
		}else if (_data.type == "weapon")
		{
			for (int i = 0; i < _userData.weapon.Count; i++)
			{
				if (_userData.weapon[i] == _data.id)
				{
					has = true;
					break;
				}
			}
			_useBtn.SetActive(has && _data.id != _userData.usingWeapon);
		}else if (_data.type == "scenes")
		{
			for (int i = 0; i < _userData.scenes.Count; i++)
			{
				if (_userData.scenes[i] == _data.id)
				{
					has = true;
					break;
				}
			}
			_useBtn.SetActive(has && _data.id != _userData.usingScenes);
		}
		_buyBtn.SetActive(!has);
		_bottom.SetActive(!has);
	}

	/// <summary>
	/// Shows a hint and stops when gold is short. Otherwise it pays, adds the id to the owned list
	/// and redraws the entry as owned but not in use, so the use button appears.
	/// </summary>
	private void onBuy(GameObject go)
	{
		if (_userData.gold < _data.price)
		{
            JsonData _languageJson = Manager.Get<Language>().GetLanguageJson();
            Utils.ShowHintMessage(_languageJson["lackGold"].ToString());
			return;
		}
		_userData.gold -= _data.price;
		Utils.ShowGoldRelease(go, _data.price.ToString());
		if(_data.type == "weapon")
		{
			_userData.WeaponAdd(_data.id);
		}else if (_data.type == "skin"){
			_userData.SkinsAdd(_data.id);
		}else if(_data.type == "scenes"){
			_userData.ScenesAdd(_data.id);
		}
		
		Set(_data,false);
		
		Manager.Get<EventSystem>().Dispatch(GameEvent.GOLD_CHANGED);
		Manager.Get<EventSystem>().Dispatch(GameEvent.SHOP_BUY);

		Dictionary<string,object> _eventData = new Dictionary<string,object>();
		_eventData.Add("buy",_data.id.ToString());
		_eventData.Add("type",_data.type);
		TapDB.onEvent("shop",_eventData);
	}

	/// <summary>
	/// Marks this entry as in use and applies it to the game. Only this entry is redrawn here.
	/// </summary>
	private void onUse()
	{
		//加入使用武器的时候，如果没有该武器对应的皮肤时，加入该武器对应的皮肤
		if(_data.type == "weapon")
		{
			_userData.usingWeapon = _data.id;
			SetInitSkin();
			Set(_data,true);
			Manager.Get<Game>().createDart();
		}else if(_data.type == "skin"){
			_userData.usingSkin = _data.id;
			Set(_data,true);
			Manager.Get<Game>().ChageSkinTexture(_data.texture);	
		}else if (_data.type == "scenes")
		{
			_userData.usingScenes = _data.id;
			Set(_data,true);
			// Same id-to-scene mapping as the lobby: 1000 gives scene 1.
			Manager.Get<UIManager>().Get("LoadingPanel").GetComponent<LoadingPanel>().CreateScene(_userData.usingScenes-1000+1);
		}
		Manager.Get<EventSystem>().Dispatch(GameEvent.SHOP_USE);
		Dictionary<string,object> _eventData = new Dictionary<string,object>();
		_eventData.Add("类型",_data.type);
		TapDB.onEvent("shop_use",_eventData);
	}
	/// <summary>
	/// Spawns the entry's prefab under this item's grandparent at local position (0,500,0), scale
	/// 150, on layer 5, which is Unity's built-in UI layer.
	/// </summary>
	public void AddModel()
	{
		GameObject model = new GameObject();
		GameObject ItemPrefab = Resources.Load<GameObject>(_data.prefab_path);
		model = Instantiate(ItemPrefab);
		model.transform.SetParent(transform.parent.transform.parent);
		model.transform.localPosition = new Vector3(0,500,0);
		model.transform.localScale = new Vector3(150,150,150);
		model.layer = 5;
		Debug.Log("parent Layer" + transform.parent.gameObject.layer);
		Debug.Log("self Layer" + model.layer);
	}

	/// <summary>
	/// Weapon 2 gives skin 300. The skin is added if it isn't owned, then made the active skin.
	/// </summary>
	private void SetInitSkin()
	{
		// 武器对应的初始皮肤id=（_data.id + 1）* 100
		bool hasSkin = false;
		for (int i = 0; i < _userData.skins.Count; i++)
		{
			if (_userData.skins[i] == ((_data.id + 1) * 100))
			{
				hasSkin = true;
				break;
			}
		}
		if(!hasSkin)
		{
			_userData.SkinsAdd(((_data.id + 1) * 100));
		}
		_userData.usingSkin = ((_data.id + 1) * 100);
	}
}
