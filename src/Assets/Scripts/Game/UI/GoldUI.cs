/*
 * Shows the saved gold amount in a child Text and refreshes it whenever a GOLD_CHANGED event
 * fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldUI : MonoBehaviour
{
    Text _text;
    System.Action<GameEvent, object> _onGoldChanged;
    // Use this for initialization
    void Start()
    {
        _text = transform.Find("Text").GetComponent<Text>();
        // The handler is kept in a field so OnDestroy can remove the same delegate.
        Manager.Get<EventSystem>().AddListener(GameEvent.GOLD_CHANGED, _onGoldChanged = (evt, data) =>
        {
            refresh();
        });


        refresh();
    }

    void OnDestroy()
    {
        Manager.Get<EventSystem>().RemoveListener(GameEvent.GOLD_CHANGED, _onGoldChanged);
    }

    void refresh()
    {
        UserConfig user = Manager.Get<ConfigManager>().Get<UserConfig>();
        _text.text = user.GetData().gold.ToString();
    }
}
