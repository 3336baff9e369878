/// <summary>
/// The pair of lifecycle calls that every manager implements: Init and Terminate.
/// </summary>
public interface IManager
{
    void Init();
    void Terminate();
}
