/*
 * SkillDarts spends one skill charge, hides DartRoot and starts ten delayed coroutines, each of
 * which launches a SkillsDarts prefab with a sideways spread. Update shows DartRoot again once
 * spawning has stopped for two seconds. With no charges left, SkillDarts shows the AdNode panel
 * instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 技能飞镖类控制
/// 进来按钮控制
/// </summary>
public class Skills : MonoBehaviour
{
    GameObject skillsdarts;
    GameObject darts;

    float xPos = 0f;
    float xPosAngle = 0.1f;
    int dartsCount = 10;

    float time = 2f;


    float delayTime;



    bool isdarts;




    void Start()
    {
        darts = GameObject.Find("DartRoot");
        skillsdarts = Resources.Load("Prefabs/SkillsDarts") as GameObject;
    }

    void Update()
    {
        if (isdarts) //一大群飞镖飞走方向生成飞镖
        {
            time -= Time.deltaTime;
            // Each spawn resets time to 2, so DartRoot returns about 2 s after the last dart,
            // roughly 3 s after the press.
            if (time < 0)
            {
                darts.SetActive(true);
                isdarts = false;
                time = 2f;
            }

        }


    }

    public void SkillDarts()
    {

        SaveJson saveJson = Manager.Get<ConfigManager>().Get<UserConfig>().GetData();
        if (saveJson.skillCount <= 0)
        {
            saveJson.skillCount = 0;
            transform.parent.Find("AdNode").gameObject.SetActive(true);
            GameObject.Find("GameRoot/UIRoot/ScrollCircle").SetActive(false);

            Debug.Log("show adnode!");
            return;
        }

        Text text = transform.Find("text").GetComponent<Text>();
        // isdarts blocks a second volley until DartRoot is shown again.
        if (!isdarts)
        {
            saveJson.skillCount--;
            text.text = saveJson.skillCount.ToString();

            Utils.ShowGoldRelease(transform.gameObject, "1");

            delayTime = 0;
            xPos = -0.6f;
            darts.SetActive(false);
            isdarts = true;
            for (int i = 0; i < dartsCount; i++)
            {
                // delayTime is incremented before the call, so the delays run about 0.1, 0.2 and
                // so on up to 1.0 s.
                StartCoroutine(DelayObjTime(delayTime += 0.1f));
            }

        }

    }

    IEnumerator DelayObjTime(float delayTime)
    {
        yield return new WaitForSeconds(delayTime);

        time = 2f;
        GameObject go = GameObject.Instantiate(skillsdarts);
        go.transform.position = darts.transform.position;
        // xPos starts at -0.6, so the ten darts get x values from -0.5 up to 0.4 in steps of 0.1,
        // and each is pushed with (xPos, 0, 1) times 1000.
        xPos += xPosAngle;
        go.GetComponent<Rigidbody>().AddForce((new Vector3(xPos, 0, 1f)) * 1000f);

        GameObject.Destroy(go, 2f);

    }
}
