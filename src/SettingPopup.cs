/*
 * Keeps the four saved option flags in isOn and shows a popup whose panel is rebuilt from scratch
 * for each of three states. loadData and saveData read and write the flags in array order in the
 * "saveSetting" record. A release on a button goes to doButton, which changes a flag or the state
 * and then calls build, so the panel on screen always matches state.
 */
using UnityEngine;

/// <summary>
/// The settings popup from the hub: the English toggle and delete data (asked first), with a close
/// button. Buttons act on release over them. isOn is saved in the "saveSetting" record.
/// </summary>
public class SettingPopup : mScreen
{
	public static SettingPopup me;

	/// <summary>
	/// Saved options; index 3 is English.
	/// </summary>
	public static bool[] isOn = new bool[4];

	private GameObject objBg;

	/// <summary>
	/// 0 the options, 1 asking to delete data, 2 data deleted.
	/// </summary>
	private int state;

	/// <summary>
	/// The buttons of the current state: 0 options: close, English, delete; 1: co, khong; 2: ok.
	/// </summary>
	private MySpriteRender[] sprButton;

	private int indexTouch = -1;

	public static SettingPopup gI()
	{
		if (me == null)
			me = new SettingPopup();
		return me;
	}

	public static void loadData()
	{
		// With no saved record the flags keep their defaults, all false.
		sbyte[] data = RMS.loadRMS("saveSetting");
		if (data == null)
			return;
		DataInputStream dis = new DataInputStream(data);
		// One bool is read per flag, in the order saveData writes them, so the record has to hold
		// isOn.Length values.
		for (int i = 0; i < isOn.Length; i++)
		{
			isOn[i] = dis.readBoolean();
		}
		dis.close();
	}

	private static void saveData()
	{
		DataOutputStream dos = new DataOutputStream();
		for (int i = 0; i < isOn.Length; i++)
		{
			dos.writeBool(isOn[i]);
		}
		RMS.saveData("saveSetting", dos.toByteArray());
		dos.close();
	}

	public void start()
	{
		state = 0;
		build();
		show();
	}

	/// <summary>
	/// Makes the panel of the current state again, in the current language.
	/// </summary>
	private void build()
	{
		// Each rebuild drops the old panel, and indexTouch is reset so a press on an old button is
		// not applied to a new one.
		Object.DestroyObject(objBg);
		objBg = new GameObject();
		objBg.name = "SettingPopup";
		indexTouch = -1;
		MySpriteRender sprBg = new MySpriteRender(objBg, "bg", "popup/bg", 10);
		float x0 = Screen.width / 2 - sprBg.w / 2;
		float y0 = Screen.height / 2 - sprBg.h / 2;
		sprBg.setPosition(x0, y0);
		if (state == 0)
		{
			sprButton = new MySpriteRender[3];
			sprButton[0] = new MySpriteRender(objBg, "close", "popup/close", 11);
			sprButton[0].setPosition(x0 + sprBg.w - sprButton[0].w - 20 * MyCanvas.perZoom, y0 + 20 * MyCanvas.perZoom);
			// The toggle image shows the current value of isOn[3].
			sprButton[1] = new MySpriteRender(objBg, "english", isOn[3] ? "popup/toggle1" : "popup/toggle0", 11);
			sprButton[1].setPosition(x0 + sprBg.w - sprButton[1].w - 100 * MyCanvas.perZoom, y0 + 250 * MyCanvas.perZoom);
			MyTextMesh textEnglish = new MyTextMesh(objBg, "English", 40, 0xffffff, 12, MyFont.fontBRAWLS);
			textEnglish.setPosition(x0 + 100 * MyCanvas.perZoom, sprButton[1].y + sprButton[1].h / 2 - textEnglish.h / 2);
			sprButton[2] = new MySpriteRender(objBg, "delete", "popup/delete", 11);
			sprButton[2].setPosition(Screen.width / 2 - sprButton[2].w / 2, y0 + 550 * MyCanvas.perZoom);
		}
		else
		{
			// State 1 shows the question lines, state 2 the done lines.
			string[] lines = state == 1 ? MyT.deleteData : MyT.deleteDataSussess;
			for (int i = 0; i < lines.Length; i++)
			{
				MyTextMesh text = new MyTextMesh(objBg, lines[i], 20, 0xffffff, 12, MyFont.fontBRAWLS);
				text.setPosition(Screen.width / 2 - text.w / 2, y0 + (350 + 60 * i) * MyCanvas.perZoom);
			}
			if (state == 1)
			{
				sprButton = new MySpriteRender[2];
				// In state 1, index 0 is co and index 1 is khong.
				sprButton[0] = button(MyT.co, Screen.width / 2 - 320 * MyCanvas.perZoom, y0 + 700 * MyCanvas.perZoom);
				sprButton[1] = button(MyT.khong, Screen.width / 2 + 20 * MyCanvas.perZoom, y0 + 700 * MyCanvas.perZoom);
			}
			else
			{
				sprButton = new MySpriteRender[1];
				sprButton[0] = button(MyT.ok, Screen.width / 2 - 150 * MyCanvas.perZoom, y0 + 700 * MyCanvas.perZoom);
			}
		}
	}

	private MySpriteRender button(string text, float x, float y)
	{
		MySpriteRender spr = new MySpriteRender(objBg, "button " + text, "popup/button", 11);
		spr.setPosition(x, y);
		MyTextMesh textButton = new MyTextMesh(objBg, text, 40, 0xffffff, 12, MyFont.fontBRAWLS);
		textButton.setPosition(spr.x + spr.w / 2 - textButton.w / 2, spr.y + spr.h / 2 - textButton.h / 2);
		return spr;
	}

	public override void show()
	{
		MyCanvas.currentPopup = this;
	}

	public override void updateKey()
	{
		// sprButton is replaced on each rebuild, so the index returned means a different button in
		// each state.
		int index = MyCanvas.updateButtons(sprButton, ref indexTouch);
		if (index != -1)
		{
			doButton(index);
		}
	}

	private void doButton(int index)
	{
		if (state == 0)
		{
			if (index == 0)
			{
				close();
				return;
			}
			if (index == 1)
			{
				// Flips English, saves it, and has MyT.init reload its texts; the build below then
				// draws the panel in the new language.
				isOn[3] = !isOn[3];
				saveData();
				MyT.init();
			}
			else
			{
				// The delete button only moves to the question; nothing is deleted yet.
				state = 1;
			}
		}
		else if (state == 1 && index == 0)
		{
			// Only co in state 1 resets the map data and moves on to the done state.
			MainMenu.gI().resetDataMap();
			state = 2;
		}
		else
		{
			// khong in state 1 or ok in state 2 returns to the options.
			state = 0;
		}
		// Every button except close ends here, so the panel is rebuilt for the new state.
		build();
	}

	public override void close()
	{
		Object.DestroyObject(objBg);
		if (MyCanvas.currentPopup == this)
			MyCanvas.currentPopup = null;
	}
}
