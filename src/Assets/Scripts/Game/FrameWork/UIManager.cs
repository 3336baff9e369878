/*
 * Shows panels by name and passes the arguments to the panel's Show. A cache keyed by name means
 * each panel is looked up and initialised only once.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : IManager
{
    Dictionary<string, IPanel> _panels = new Dictionary<string, IPanel>();

    public void Init()
    {
    }

    public void Terminate()
    {
    }

    public void Show(string name, params object[] list)
    {
        Get(name).Show(list);
    }

    // 面板在 GameRoot/UIRoot/Panels/<name>，脚本与面板同名，首次使用时初始化
    public IPanel Get(string name)
    {
        if (!_panels.ContainsKey(name))
        {
            GameObject go = GameObject.Find("GameRoot/UIRoot/Panels/" + name);
            // Type.GetType with a bare name resolves only in the calling assembly or the core
            // library.
            IPanel panel = (IPanel)go.GetComponent(System.Type.GetType(name));
            panel.Init();
            _panels.Add(name, panel);
        }
        return _panels[name];
    }
}
