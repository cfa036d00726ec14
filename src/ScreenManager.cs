using UnityEngine;

/// <summary>
/// Shows one screen at a time, made from its screen prefabs; a screen is known by its prefab's name
/// and its clone is a scene root named "name(Clone)". The old screen exits on its own while the
/// new one enters.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public GameObject[] _screens;
	public string _firstScreen;
	public GameObject _currentScreen;
	public bool _inputEnabled = true;

	bool mbScreenLoaded;
	bool mbClosed;

	void Start()
	{
		// A LoadScreen made right after the manager was instantiated wins over the first screen.
		if(!mbScreenLoaded && !string.IsNullOrEmpty(_firstScreen))
			LoadScreen(_firstScreen);
	}

	public void LoadScreen(string name)
	{
		if(mbClosed)
			return;
		GameObject prefab = null;
		foreach(GameObject screen in _screens)
		{
			if(screen != null && screen.name == name)
				prefab = screen;
		}
		if(prefab == null)
		{
			Debug.Log("ScreenManager " + this.name + ": no screen named " + name);
			return;
		}
		mbScreenLoaded = true;
		ExitCurrentScreen();
		// Input turned off for the old screen (a crash, a popup) does not carry over to the new one.
		_inputEnabled = true;
		_currentScreen = Instantiate(prefab) as GameObject;
		GUIItemsManager manager = _currentScreen.GetComponent<GUIItemsManager>();
		if(manager != null)
			manager._screenManager = this;
	}

	public void closeScreenManager()
	{
		if(mbClosed)
			return;
		mbClosed = true;
		ExitCurrentScreen();
		Destroy(gameObject);
	}

	public void DisableInput()
	{
		_inputEnabled = false;
	}

	public void EnableInput()
	{
		_inputEnabled = true;
	}

	void ExitCurrentScreen()
	{
		if(_currentScreen == null)
			return;
		GUIItemsManager manager = _currentScreen.GetComponent<GUIItemsManager>();
		if(manager != null)
			manager.Exit();
		else
			Destroy(_currentScreen);
		_currentScreen = null;
	}
}
