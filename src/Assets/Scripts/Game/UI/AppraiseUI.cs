/*
 * Shows a white image by fading it in, holding it for a second and then hiding it again; _running
 * stops Show from starting a second run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AppraiseUI : MonoBehaviour
{

    private Image _image;
    private bool  _running;

    private Color _color = Color.white;
    void Start()
    {
      
    }

    public void Reset()
    {
        // Deactivating the object also stops a running Run coroutine, so _running is cleared here.
        gameObject.SetActive(false);
        _running = false;
    }

    public void Show()
    {
        if (_running) return;

        if (_image == null)
            _image = GetComponent<Image>();

        gameObject.SetActive(true);
        StartCoroutine(Run());
    }

    IEnumerator Run()
    {
        _running = true;
        _color.a = 0;
        // Alpha steps through 0, 0.1 and so on up to about 0.9, one step per frame, so the fade
        // lasts about ten frames.
        while (_color.a < 1.0F)
        {
            _image.color = _color;
            _color.a += 0.1f;
            yield return 1;
        }
        yield return new WaitForSeconds(1);
        _color.a = 0;
        _image.color = _color;
        gameObject.SetActive(false);
        _running = false;

    }

    // Update is called once per frame
    void Update()
    {

    }
}
