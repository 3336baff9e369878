/*
 * Floats a one-time hint text upward. Show sets the child text label and resets scale and
 * position; after one frame the object rises one unit a frame for 60 frames and then destroys
 * itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class HintMessageUI : MonoBehaviour
{
    void Start()
    {}

    public void Show(string text)
    {
        transform.Find("text").GetComponent<Text>().text = text;
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        StartCoroutine(Run());
    }

    IEnumerator Run()
    {
        yield return 1;
        int cnt = 60;
        while (cnt > 0)
        {
            Vector3 pos = transform.position;
            pos.y += 1;
            transform.position = pos;
            cnt--;
            yield return 1;
        }

        Destroy(gameObject);
    }

    void Update()
    {
        
    }
}
