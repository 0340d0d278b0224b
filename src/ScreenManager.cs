using UnityEngine;

//Shows one screen at a time from _GUIItmManagerArr, found by its prefab's name

public class ScreenManager : MonoBehaviour
{
	public GameObject[] _GUIItmManagerArr;
	
	GUIItemsManager mCurrentScreen;
	string msNextScreen;
	bool mbClosing;
	
	void Start()
	{
		if(mCurrentScreen == null)
		{
			LoadScreen(_GUIItmManagerArr[0].name);
		}
	}
	
	public void LoadScreen(string name)
	{
		msNextScreen = name;
		if(mCurrentScreen != null)
		{
			mCurrentScreen.BeginExit();
		}
		else
		{
			ShowNextScreen();
		}
	}
	
	public void closeScreenManager()
	{
		mbClosing = true;
		mCurrentScreen.BeginExit();
	}
	
	//called by the current screen when its exit animation has finished
	public void OnScreenExited()
	{
		Destroy(mCurrentScreen.gameObject);
		if(mbClosing)
		{
			Destroy(gameObject);
		}
		else
		{
			ShowNextScreen();
		}
	}
	
	void ShowNextScreen()
	{
		for(int i = 0; i < _GUIItmManagerArr.Length; i++)
		{
			if(_GUIItmManagerArr[i].name == msNextScreen)
			{
				GameObject go = (GameObject)Instantiate(_GUIItmManagerArr[i]);
				go.transform.parent = transform;
				mCurrentScreen = go.GetComponent<GUIItemsManager>();
				mCurrentScreen._screenManager = this;
				return;
			}
		}
	}
}
