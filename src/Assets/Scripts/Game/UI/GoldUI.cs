using UnityEngine;
using UnityEngine.UI;

public class GoldUI : MonoBehaviour
{
    Text _text;
    // Use this for initialization
    void Start()
    {
        _text = transform.Find("Text").GetComponent<Text>();
        Manager.Get<EventSystem>().AddListener(GameEvent.GOLD_CHANGED, (evt, data) =>
        {
            refresh();
        });


        refresh();
    }

    void refresh()
    {
        UserConfig user = Manager.Get<ConfigManager>().Get<UserConfig>();
        _text.text = user.GetData().gold.ToString();
    }
}
