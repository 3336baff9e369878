/*
 * A level node in a list. Init caches the text and done children, and SetLevel and SetDone use
 * them afterwards, so Init must run first.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class LevelNodeUI : MonoBehaviour
{
	Text _text;
	GameObject _done;

	public void Init()
	{
		_text = transform.Find("text").GetComponent<Text>();
		_done = transform.Find("done").gameObject;
	}

	// 没有这一关时隐藏
	public void SetLevel(int level, JsonData data)
	{
		gameObject.SetActive(data != null);
		_text.text = level.ToString();
	}

	public void SetDone(bool done)
	{
		_done.SetActive(done);
	}
}
