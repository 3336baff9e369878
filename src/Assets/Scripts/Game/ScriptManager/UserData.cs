/// <summary>
/// On Terminate, writes the user config out through SaveByJson; Init does nothing.
/// </summary>
public class UserData : IManager
{
    public void Init()
    {
    }

    // 退出时保存玩家数据
    public void Terminate()
    {
        Manager.Get<ConfigManager>().Get<UserConfig>().SaveByJson();
    }
}
