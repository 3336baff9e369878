using UnityEngine;
using UnityEngine.UI;

public class HintUI : MonoBehaviour
{
    private Text _text;
    private Material _mat;

    private float alpha = 0;
    private int sign = 1;  //符号
    // Use this for initialization
    void Start()
    {
        _text = gameObject.GetComponent<Text>();
        _mat = _text.material;
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha ping-pongs between 0 and 1 by 0.01 per frame, about 100 frames each way.
        alpha += 0.01f * sign;
        if (alpha <= 0 || alpha >= 1)
        {
            sign = -sign;
        }

        _mat.color = new Color(1, 1, 1, alpha);
    }
}
