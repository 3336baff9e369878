/*
 * Confirmation dialog for resetting the level: Yes hides the tip and calls GameManager.ResetLevel,
 * and No only hides the tip.
 */
using UnityEngine;

public class ResetLevelPanel : IPanel
{
	
	void Start()
	{

	}


	void Update()
	{
		
	}

	public void ShowTipsImage()
	{
		transform.Find("TipsImage").gameObject.SetActive(true);
	}

	public void YesBtn()
	{
		transform.Find("TipsImage").gameObject.SetActive(false);
		Manager.Get<GameManager>().ResetLevel();
	}

	public void NoBtn()
	{
		transform.Find("TipsImage").gameObject.SetActive(false);
	}
}
