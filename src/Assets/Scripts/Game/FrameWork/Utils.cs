/*
 * Static UI helpers. showHint instantiates the HintMessageUI prefab, parents it under
 * GameRoot/UIRoot, shows the text and returns the hint. ShowGoldRelease uses that returned hint to
 * prefix a minus sign and move it onto go. Vibrate fires only while the saved vibrateSwitch is on.
 */
using UnityEngine;

public class Utils
{
    public static void ShowHintMessage(string text)
    {
        showHint(text);
    }

    // 从 go 处飘出扣除的数量
    public static void ShowGoldRelease(GameObject go, string text)
    {
        showHint("-" + text).transform.position = go.transform.position;
    }

    public static void Vibrate(int ms)
    {
        if (Manager.Get<ConfigManager>().Get<UserConfig>().GetData().vibrateSwitch)
        {
            Handheld.Vibrate();
        }
    }

    static HintMessageUI showHint(string text)
    {
        GameObject go = Object.Instantiate(Resources.Load<GameObject>("Prefabs/UI/HintMessageUI"));
        go.transform.SetParent(GameObject.Find("GameRoot/UIRoot").transform);
        HintMessageUI hint = go.GetComponent<HintMessageUI>();
        hint.Show(text);
        return hint;
    }
}
