using System;
using UnityEngine;

/// <summary>
/// The game's canvas: screen-to-world sizes, the pointer, the current screen, popup and dialog,
/// and the per-frame routing of input and updates to them.
/// </summary>
public class MyCanvas
{
	public static Camera camera;

	/// <summary>
	/// The screen's size in world units.
	/// </summary>
	public static float w;

	public static float h;

	/// <summary>
	/// World units per screen pixel.
	/// </summary>
	public static float perW;

	public static float perH;

	/// <summary>
	/// Screen.width / 1080: pixel sizes are given for a 1080-wide screen.
	/// </summary>
	public static float perZoom;

	public static int gameTick;

	public static mScreen currentScr;

	public static mScreen currentPopup;

	public static mScreen currentDialog;

	public static bool isPointerClick;

	public static bool isPointerDown;

	public static bool isPointerRelease;

	/// <summary>
	/// The pointer in screen pixels from the top left, and where it went down.
	/// </summary>
	public static float px;

	public static float py;

	private static float pyStart;

	public static Trainning train;

	/// <summary>
	/// Wall-clock seconds when the canvas started; game time adds the frames' time to it.
	/// </summary>
	private static long timeStart;

	public static void init()
	{
		camera = Camera.main;
		camera.orthographic = true;
		h = camera.orthographicSize * 2f;
		w = h * Screen.width / Screen.height;
		perW = w / Screen.width;
		perH = h / Screen.height;
		perZoom = Screen.width / 1080f;
		gameTick = 0;
		currentScr = currentPopup = currentDialog = null;
		isPointerClick = isPointerDown = isPointerRelease = false;
		train = null;
		timeStart = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - (long)Time.time;
	}

	public static bool isPoint(MySpriteRender spr)
	{
		return px >= spr.x && px <= spr.x + spr.w && py >= spr.y && py <= spr.y + spr.h;
	}

	/// <summary>
	/// Buttons that act when the pointer is released over the one it went down on: indexTouch keeps
	/// that one, and the result is the button to act on, or -1.
	/// </summary>
	public static int updateButtons(MySpriteRender[] buttons, ref int indexTouch)
	{
		if (isPointerClick)
		{
			isPointerClick = false;
			indexTouch = getButton(buttons);
		}
		if (isPointerRelease)
		{
			isPointerRelease = false;
			int index = indexTouch;
			indexTouch = -1;
			if (index != -1 && index == getButton(buttons))
			{
				return index;
			}
		}
		return -1;
	}

	private static int getButton(MySpriteRender[] buttons)
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			if (isPoint(buttons[i]))
				return i;
		}
		return -1;
	}

	/// <summary>
	/// How far the pointer has moved up since it went down.
	/// </summary>
	public static float dy()
	{
		return pyStart - py;
	}

	/// <summary>
	/// Now, in seconds.
	/// </summary>
	public static long getTime()
	{
		return timeStart + (long)Time.time;
	}

	/// <summary>
	/// A screen taller than 2:1, which needs room at the top.
	/// </summary>
	public static bool getIPX()
	{
		return (float)Screen.height / Screen.width > 2f;
	}

	public static void update()
	{
		gameTick++;
		px = Input.mousePosition.x;
		py = Screen.height - Input.mousePosition.y;
		if (Input.GetMouseButtonDown(0))
		{
			isPointerClick = true;
			pyStart = py;
		}
		isPointerDown = Input.GetMouseButton(0);
		if (Input.GetMouseButtonUp(0))
		{
			isPointerRelease = true;
		}
		// An upgrade whose time has passed completes wherever the player is.
		UpgradeScr.checkUpdate();
		if (currentDialog != null)
		{
			currentDialog.updateKey();
		}
		else if (currentPopup != null)
		{
			currentPopup.updateKey();
		}
		else if (currentScr != null)
		{
			currentScr.updateKey();
		}
		if (currentScr != null)
		{
			currentScr.update();
		}
		if (currentPopup != null)
		{
			currentPopup.update();
		}
		if (currentDialog != null)
		{
			currentDialog.update();
		}
		if (train != null)
		{
			train.update();
		}
		// A press or release belongs to the frame it happened in.
		isPointerClick = false;
		isPointerRelease = false;
	}

	public static void fixUpdate()
	{
		if (currentScr != null)
		{
			currentScr.fixUpdate();
		}
	}
}
