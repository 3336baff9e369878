/*
 * Shop screen that binds shop entry i to the ShopItemUI under Items/Item<i> and marks the entry
 * the save has in use. Init reads the entries once and makes every SHOP_USE event call refresh.
 * Show also calls refresh, so the marks follow the saved data each time the panel opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopPanel : IPanel
{
	List<ShopItemUI> _items = new List<ShopItemUI>();
	List<ShopJsonObjects> _itemData;

	public override void Init()
	{
		base.Init();
		_itemData = Manager.Get<ConfigManager>().Get<ShopItem>().GetShopItemData();
		for (int i = 0; i < _itemData.Count; i++)
		{
			ShopItemUI item = transform.Find("Items/Item" + i).GetComponent<ShopItemUI>();
			item.Init();
			_items.Add(item);
		}
		Manager.Get<EventSystem>().AddListener(GameEvent.SHOP_USE, (evt, data) => {
			refresh();
		});
	}

	public override void Show(object[] list)
	{
		base.Show(list);
		refresh();
	}

	// 刷新每个商品，标出正在使用的
	void refresh()
	{
		SaveJson userData = Manager.Get<ConfigManager>().Get<UserConfig>().GetData();
		for (int i = 0; i < _items.Count; i++)
		{
			ShopJsonObjects data = _itemData[i];
			// Weapon entries are compared with usingWeapon and skin entries with usingSkin; any
			// other type is compared with usingScenes.
			int inUse = data.type == "weapon" ? userData.usingWeapon : data.type == "skin" ? userData.usingSkin : userData.usingScenes;
			_items[i].Set(data, data.id == inUse);
		}
	}
}
