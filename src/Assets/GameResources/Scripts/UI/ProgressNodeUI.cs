/*
 * Shows a use counter with three stars and a draining bar. Init caches the children once, Reset
 * sets the two star thresholds and refills the bar, and each AddCount advances the count, turns
 * off a star once its threshold is passed and drains the bar.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ProgressNodeUI : MonoBehaviour
{
	public int count
	{
		get
		{
			return _count;
		}
	}

	private Image _progress;
	private Text _countText;
	private int _count;
	private int _3StarCount;
	private int _2StarCount;
	private List<Transform> _stars = new List<Transform>();

	public void Init()
	{
		_countText = transform.Find("count").GetComponent<Text>();
		_progress = transform.Find("progress").GetComponent<Image>();
		for (int i = 1; i <= 3; i++)
		{
			_stars.Add(transform.Find("star"+i));
		}
	}

	public void Reset(int star3,int star2)
	{
		foreach (Transform star in _stars)
		{
			star.Find("on").gameObject.SetActive(true);
		}
		_count = 0;
		_3StarCount = star3;
		_2StarCount = star2;
		_progress.fillAmount = 1;
		_stars[0].Find("text").GetComponent<Text>().text = _3StarCount.ToString();
		_stars[1].Find("text").GetComponent<Text>().text = _2StarCount.ToString();
		_countText.text = _count.ToString();
	}

	/// <summary>
	/// With star3 5 and star2 10, counts 1 to 10 each drain 1/15, leaving about 0.33 at count 10.
	/// Star 1 goes off at count 6 and star 2 at count 11; after that the bar drains 0.02 per use,
	/// stopping at 0.
	/// </summary>
	public void AddCount()
	{
		_count++;
		_countText.text = _count.ToString();
		if (_count == _3StarCount + 1)
		{
			_stars[0].Find("on").gameObject.SetActive(false);
		}
		if (_count == _2StarCount + 1)
		{
			_stars[1].Find("on").gameObject.SetActive(false);
		}
		// 递减进度条
		float precent = 0;
		if (_count <= _3StarCount)
		{
			precent = 1f / (_3StarCount * 3);// 此处乘以3保证第一颗星时进度条改变量的连续性
		}
		else if (_count <= _2StarCount)
		{
			precent = 1f / ((_2StarCount - _3StarCount) * 3);
		}
		else
		{
			precent = 0.02f;// 在超出2星使用次数后，只每次递减0.02，大约再用50次会完完
		}
		precent = _progress.fillAmount - precent;
		if (precent < 0)
		{
			precent = 0;
		}
		_progress.fillAmount = precent;
	}

	void Update()
	{
		
	}
}
