/*
 * Plays a coin-collect animation. GoldMove spawns 20 coin images using this object's sprite at the
 * centre of a given UI object. A coroutine first scatters them to random offsets, then flies them
 * to a world target, destroying each on arrival with a short vibration until none are left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GoldCollectUI : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GoldMove(GameObject _currentObj, Vector3 _targetPosition, float size, float speed)
    {
        float _radius = 150f;
        Vector3 _scale = _currentObj.GetComponent<RectTransform>().lossyScale / 2;
        List<Vector3> pos_list = new List<Vector3>();
        List<GameObject> goldImage_list = new List<GameObject>();
        for (int i = 0; i < 20; i++)
        {

            GameObject _goldImage = new GameObject("gold");
            _goldImage.AddComponent<Image>().sprite = this.transform.GetComponent<Image>().sprite;
            _goldImage.transform.localScale = _scale;
            _goldImage.transform.SetParent(_currentObj.transform);
            _goldImage.transform.localPosition = Vector3.zero;
            _goldImage.SetActive(true);

            // Scatter points are random local offsets within a 300 by 300 square around the start.
            float x = UnityEngine.Random.Range(-_radius, _radius);
            float y = UnityEngine.Random.Range(-_radius, _radius);
            pos_list.Add(new Vector3(y, x, 0));
            goldImage_list.Add(_goldImage);
        }
        this.StartCoroutine(moveToPosition(goldImage_list, _targetPosition, 0, speed, pos_list));
    }

    IEnumerator moveToPosition(List<GameObject> gold_list, Vector3 target, int count, float speed, List<Vector3> position_list)
    {
        while (true)
        {
            if (gold_list.Count == 0)
            {
                yield break;
            }
            for (int i = gold_list.Count - 1; i >= 0; i--)
            {
                // A coin within 10 world units of the target counts as arrived; looping backwards
                // keeps RemoveAt from skipping the next coin.
                if ((gold_list[i].transform.position - target).magnitude < 10 && gold_list[i])
                {
                    Utils.Vibrate(20);
                    Destroy(gold_list[i]);
                    gold_list.RemoveAt(i);
                }
            }
            yield return new WaitForSeconds(0.01f);
            // In steps 0 to 14 the coins move toward their scatter points in local space; from
            // step 15 on they head for the target in world space at double speed.
            if (count <= 14)
            {
                for (int i = 0; i < gold_list.Count; i++)
                {
                    // Each coin's speed is scaled by 1 - 0.05 times its index: with speed 20, coin
                    // 0 moves 20 units a step and coin 10 moves 10.
                    float tmp_speed = (float)(1 - 0.05 * i) * speed;
                    gold_list[i].transform.localPosition = Vector3.MoveTowards(gold_list[i].transform.localPosition, position_list[i], tmp_speed);
                }
            }
            else
            {
                for (int i = 0; i < gold_list.Count; i++)
                {
                    double tmp_speed = (1 - 0.05 * i) * speed * 2;
                    gold_list[i].transform.position = Vector3.MoveTowards(gold_list[i].transform.position, target, (float)tmp_speed);
                }
            }
            count++;
        }
    }
}
