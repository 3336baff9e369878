/*
 * Base panel: Show activates its GameObject and Hide deactivates it, while Init does nothing
 * unless a subclass overrides it.
 */
using UnityEngine;

public class IPanel : MonoBehaviour
{
    public virtual void Init()
    {
    }

    public virtual void Show(object[] list)
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
