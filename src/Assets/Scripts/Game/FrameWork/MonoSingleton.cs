/*
 * Lazily adds T as a component to the GameRoot object on the first Instance access, then returns
 * that same component afterwards.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.Find("GameRoot").AddComponent<T>(); //GameObject对象
            }
            return _instance;
        }
    }
}
