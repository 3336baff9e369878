/*
 * Pools GameObjects in stacks keyed by clone name. Get reuses a pooled object, reactivating it, or
 * instantiates the full resource path. Recovery stores an object under its current name and
 * deactivates it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectPoolMag
{
    /// <summary>
    /// 对象池（对象->名字）
    /// </summary>
    private static Dictionary<string, Stack> pool = new Dictionary<string, Stack>();


    /// <summary>
    /// 创建对象池
    /// </summary>
    public static void InitObjectPool()
    {
        // Replaces the dictionary; objects already pooled are dropped from it without being
        // destroyed.
        pool = new Dictionary<string, Stack>();
    }

    /// <summary>
    /// 获得gameObject根据对象池
    /// </summary>
    /// <param name="prefabName"></param>
    /// <returns></returns>
    public static GameObject Get(string prefabName)
    {

        string temp = prefabName;
        for (int i = 0; i < temp.Length; i++)
        {
            if (temp[i] == '/')
            {
                // Keeps only the text after the last slash: Prefabs/FX/dart becomes dart, and the
                // key becomes dart(Clone), the name Instantiate gives copies.
                temp = temp.Substring(i + 1, temp.Length - i - 1);
                i = 0;
            }
        }

        temp = temp + "(Clone)";

        GameObject go = null;

        //容器里有,就从容器里拿
        if (pool.ContainsKey(temp) && pool[temp].Count > 0)
        {
            Stack stack = pool[temp];
            go = stack.Pop() as GameObject;
            go.SetActive(true);
        }
        //容器里没有，就创建
        else
        {
            go = Object.Instantiate(Resources.Load(prefabName)) as GameObject;
        }
        return go;
    }


    /// <summary>
    /// 回收
    /// </summary>
    /// <param name="go"></param>
    public static void Recovery(GameObject go)
    {
        // The key is the live name, so renaming a pooled object stops Get from matching it.
        string temp = go.name;

        //已有容器，直接放入
        if (pool.ContainsKey(temp))
        {
            Stack stack = pool[temp];
            stack.Push(go);
        }
        //没有容器，创建容器
        else
        {
            pool[temp] = new Stack();
            pool[temp].Push(go);
        }
        go.SetActive(false);

        if (go.GetComponent<DrawBesizerLine>())
        {
            // Strips any DrawBesizerLine component so a reused object starts without one.
            GameObject.Destroy(go.GetComponent<DrawBesizerLine>());
        }
    }
}
