using UnityEngine;

/// <summary>
/// The script the engine starts: it loads what every screen needs, shows StartScr and then the
/// hub, and runs the canvas each frame.
/// </summary>
public class Main : MonoBehaviour
{
	void Start()
	{
		MyCanvas.init();
		MyFont.loadFont();
		MyfontUi.load();
		GResource.loadEffect();
		SettingPopup.loadData();
		MyT.init();
		DataGame.init();
		DataGame.loadCountPlayGame();
		DataGame.loadnamePlayer();
		if (RMS.loadRMS("saveNamePlayer") == null)
		{
			DataGame.saveNamePlayer();
		}
		StartScr startScr = new StartScr();
		startScr.show();
		LoadingDlg.gI().start(MyT.loading, new IActionStart(startScr), false);
		// A first run has no saved level map: the tutorial arrow leads the way.
		if (RMS.loadRMS("saveDataMap") == null)
		{
			MyCanvas.train = new Trainning();
		}
	}

	void FixedUpdate()
	{
		MyCanvas.fixUpdate();
	}

	void Update()
	{
		MyCanvas.update();
	}

	/// <summary>
	/// A new instance of the prefab at that Resources path.
	/// </summary>
	public static GameObject loadObj(string path)
	{
		return (GameObject)Object.Instantiate(Resources.Load(path));
	}

	public static GameObject loadmap(string path)
	{
		return loadObj(path);
	}

	private class IActionStart : IAction
	{
		private StartScr startScr;

		public IActionStart(StartScr startScr)
		{
			this.startScr = startScr;
		}

		public void perform()
		{
			startScr.close();
			WorldMap.gI().start();
		}
	}
}
