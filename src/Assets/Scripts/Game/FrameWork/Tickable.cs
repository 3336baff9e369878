/// <summary>
/// Contract for anything advanced by an elapsed time dt.
/// </summary>
public interface Tickable
{
    void Tick(float dt);
}
