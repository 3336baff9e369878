/// <summary>
/// Init and Terminate do nothing; ResetLevel calls UserConfig's SetLevelIndex, then shows
/// LobbyPanel.
/// </summary>
public class GameManager : IManager
{
    public void Init()
    {
    }

    public void Terminate()
    {
    }

    // 重置关卡，回到大厅
    public void ResetLevel()
    {
        Manager.Get<ConfigManager>().Get<UserConfig>().SetLevelIndex();
        Manager.Get<UIManager>().Show("LobbyPanel");
    }
}
