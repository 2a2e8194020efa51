using UnityEngine;

/// <summary>
/// The loading dialog: it shows a text, and a hint when asked, takes the input while open, and a
/// few frames later runs its action once. The screen the action opens closes it.
/// </summary>
public class LoadingDlg : mScreen
{
	public static LoadingDlg me;

	private GameObject objBg;

	private IAction action;

	private int count;

	public static LoadingDlg gI()
	{
		if (me == null)
			me = new LoadingDlg();
		return me;
	}

	public void start(string text, IAction action, bool isHint)
	{
		close();
		this.action = action;
		count = 0;
		objBg = new GameObject();
		objBg.name = "LoadingDlg";
		MyTextMesh textLoad = new MyTextMesh(objBg, text, 40, 0xffffff, 102, MyFont.fontBRAWLS);
		textLoad.setPosition(Screen.width / 2 - textLoad.w / 2, Screen.height / 2);
		if (isHint)
		{
			string[] hint = MyT.textDexLoad[CRes.rnd(MyT.textDexLoad.Length)];
			for (int i = 0; i < hint.Length; i++)
			{
				MyTextMesh textHint = new MyTextMesh(objBg, hint[i], 26, 0xffffff, 102, MyFont.fontBRAWLS);
				textHint.setPosition(Screen.width / 2 - textHint.w / 2, Screen.height - 300 * MyCanvas.perZoom + i * textHint.h);
			}
		}
		show();
	}

	public override void show()
	{
		MyCanvas.currentDialog = this;
	}

	public override void update()
	{
		if (action == null)
			return;
		count++;
		if (count >= 10)
		{
			IAction run = action;
			action = null;
			run.perform();
		}
	}

	public override void close()
	{
		Object.DestroyObject(objBg);
		action = null;
		if (MyCanvas.currentDialog == this)
			MyCanvas.currentDialog = null;
	}
}
