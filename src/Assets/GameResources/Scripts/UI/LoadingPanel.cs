/*
 * Destroys the previous background scene, then instantiates prefab Scene<index> as this panel's
 * child.
 */
using UnityEngine;

public class LoadingPanel : IPanel
{
	GameObject _scene;

	// 更换背景场景
	public void CreateScene(int index)
	{
		if (_scene)
		{
			Destroy(_scene);
		}
		_scene = Instantiate(Resources.Load<GameObject>("Prefabs/Scenes/Scene" + index));
		_scene.transform.SetParent(transform);
	}
}
