/*
 * Shows totalTime in a Text once per second, counting down to and including 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class CountDown : MonoBehaviour {

    public int totalTime;//倒计时 秒 10s~0  
    public Text CountDownTime;

    // Use this for initialization  
    void Start()
    {

        StartCoroutine(CountDowns());
    }

    IEnumerator CountDowns()
    {
        while (totalTime >= 0)
        {
            CountDownTime.text = totalTime.ToString();
            yield return new WaitForSeconds(1);
            totalTime--;

        }
    }
}
