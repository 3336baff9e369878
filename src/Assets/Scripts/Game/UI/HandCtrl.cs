/*
 * Loops a hand hint animation. Each cycle resets to the start position at scale 1.5, shrinks to
 * normal size over 10 frames, and slides by the given offsets each frame for 30 frames. It then
 * grows back over 10 frames and schedules the next cycle 0.2 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandCtrl : MonoBehaviour
{
    private Transform _bg;
    private Transform _image;

    private Vector3 _beginScale = new Vector3(1.5f, 1.5f, 1.5f);
    private Vector3 _startPos;

    private float _xOffset;
    private float _yOffset;

    void Awake()
    {
        _startPos = transform.localPosition;
        _image = transform.Find("hand");
        _bg = transform.Find("bg");
    }

    public void Run(float xOffset , float yOffset)
    {
        _xOffset = xOffset;
        _yOffset = yOffset;
        _Run();
    }

    private void _Run()
    {
        // The loop ends if the object is inactive when the next cycle is due; calling Run restarts
        // it.
        if (!gameObject.activeSelf)
        {
            return;
        }

        StartCoroutine(onRun());
    }

    private IEnumerator onRun()
    {
        transform.localScale = _beginScale;
        transform.localPosition = _startPos;

        // With scale 1.5 this is 0.05 per frame, so ten steps reach 1.0.
        float offset = (_beginScale.x - 1) * 0.1f;

        int cnt = 0;
        while (cnt < 10)
        {
            Vector3 scale = transform.localScale;
            scale.x -= offset;
            scale.y -= offset;
            scale.z -= offset;

            transform.localScale = scale;

            cnt++;
            yield return 1;
        }


        cnt = 0;
        while (cnt < 30)
        {
            Vector3 pos = transform.localPosition;
            pos.x += _xOffset;
            pos.y += _yOffset;
            transform.localPosition = pos;
            cnt++;
            yield return 1;
        }

        cnt = 0;
        while (cnt < 10)
        {
            Vector3 scale = transform.localScale;
            scale.x += offset;
            scale.y += offset;
            scale.z += offset;

            transform.localScale = scale;

            cnt++;
            yield return 1;

        }

        // Invoke calls the method by name, so renaming _Run silently stops the loop.
        Invoke("_Run", 0.2f);
      
    }

    
}
