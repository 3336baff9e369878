/*
 * Settings panel with three toggles: sound, music and vibration. Init pairs each button with its
 * saved flag in the fixed order audio, music, vibrate, and routes clicks to OnClick. OnClick flips
 * the cached flag and updates the icons and the saved user data through setIcon and setSwitch.
 * Show redraws from the cached list, and the music toggle also enables or disables the shared
 * Audio Source.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;


public class SettingPanel : IPanel
{
	private GameObject audioNode;
	private GameObject musicNode;
	private GameObject vibrateNode;
    private GameObject AudioSourceNode;
	private SaveJson _userData;
    private List<GameObject> _btnList = new List<GameObject>();
	/// <summary>
	/// Filled in Init in the same order as _btnList. After that, this list, not _userData, drives
	/// what the panel shows.
	/// </summary>
	private List<bool> _switchList = new List<bool>();
	public override void Init()
	{
		base.Init();
		_userData = Manager.Get<ConfigManager>().Get<UserConfig>().GetData();
		audioNode = transform.Find("audioNode").gameObject;
		musicNode = transform.Find("musicNode").gameObject;
		vibrateNode = transform.Find("vibrateNode").gameObject;

		_btnList.Add(transform.Find("audioNode/button").gameObject);
		_btnList.Add(transform.Find("musicNode/button").gameObject);
		_btnList.Add(transform.Find("vibrateNode/button").gameObject);
		_switchList.Add(_userData.audioSwitch);
		_switchList.Add(_userData.musicSwitch);
		_switchList.Add(_userData.vibrateSwitch);
        // Walks three levels up from the panel to reach the scene's Audio Source.
        AudioSourceNode = transform.parent.parent.parent.Find("Audio Source").gameObject;

		for (int i = 0; i < 3; i++)
		{
			EventTriggerListener.Get(_btnList[i]).onClick = (GameObject go)=>{OnClick(go);};
		}
	}

	public override void Show(object[] list)
	{
		base.Show(list);
        IconInit();
	}

	// 更改UI使其和已保存的数据状态一致
	public void IconInit()
	{
		for (int i = 0; i < 3; i++)
		{
			setIcon(_btnList[i].transform.parent.gameObject,_switchList[i]);
			// This also writes the flags back, so opening the panel re-applies the music state to
			// the Audio Source.
			setSwitch(_btnList[i].transform.parent.gameObject,_switchList[i]);
		}
	}

	void handleEvent(GameEvent evt, object data)
	{
		
	}

	/// <summary>
	/// Routes by the button's parent name. The new state is worked out from the old flag before the
	/// cached flag is flipped.
	/// </summary>
	public void OnClick(GameObject go){
		switch (go.transform.parent.name)
		{
			case "audioNode":
				setIcon(audioNode,!_switchList[0]);
				setSwitch(audioNode,!_switchList[0]);
				_switchList[0] = !_switchList[0];
			break;
			case "musicNode":
				setIcon(musicNode,!_switchList[1]);
				setSwitch(musicNode,!_switchList[1]);
				_switchList[1] = !_switchList[1];
			break;
			case "vibrateNode":
				setIcon(vibrateNode,!_switchList[2]);
				setSwitch(vibrateNode,!_switchList[2]);
				_switchList[2] = !_switchList[2];
			break;
		}
	}
	private void setSwitch(GameObject go,bool state)
	{
		switch (go.name)
		{
			case "audioNode":
				_userData.audioSwitch = state;
			break;
			case "musicNode":
				AudioSourceNode.GetComponent<AudioSource>().enabled = state;
				_userData.musicSwitch = state;
			break;
			case "vibrateNode":
				_userData.vibrateSwitch = state;
			break;
		}
	}
	
	public void OnRetry()
	{
		transform.gameObject.SetActive(false);
	}

	private void setIcon(GameObject _currentNode,bool _state)
	{
		if(_state)
		{
			_currentNode.transform.Find("icon/close").gameObject.SetActive(false);
			_currentNode.transform.Find("icon/open").gameObject.SetActive(true);
			// The open and close button sprites are copied from template images under btnIcon on
			// this panel.
			Image img = transform.Find("btnIcon/open").GetComponent<Image>();
			_currentNode.transform.Find("button").GetComponent<Image>().sprite = img.sprite;
		}else{
			_currentNode.transform.Find("icon/open").gameObject.SetActive(false);
			_currentNode.transform.Find("icon/close").gameObject.SetActive(true);
			Image img = transform.Find("btnIcon/close").GetComponent<Image>();
			_currentNode.transform.Find("button").GetComponent<Image>().sprite = img.sprite;
		}
	}
	//重写关闭方法，关闭携程
	public override void Hide()
	{
		base.Hide();
		StopAllCoroutines();
	}

	void Update()
	{
	}
	

}
