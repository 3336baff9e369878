/*
 * Eagerly creates one T per closed generic type and returns it through Instance.
 */
using UnityEngine;

public class Singleton<T> where T : new()
{
    private static T _instance = new T();

    public static T Instance
    {
        get { return _instance; }
    }
}
