/// <summary>
/// Contract for a config table that reads its data when Load is called.
/// </summary>
public interface IConfig
{
    void Load();
}
