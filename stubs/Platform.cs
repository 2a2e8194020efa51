// Stand-in for Unity's Time, Input, Debug, Application and KeyCode. The host sets the pointer
// with Input.SetPointer; the frame loop (Engine) turns it into button-down and button-up edges.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime = 0.02f;

		public static float fixedDeltaTime = 0.02f;

		public static float time;

		public static int frameCount;
	}

	public static class Input
	{
		/// <summary>Pointer position in screen pixels, bottom-left origin.</summary>
		public static Vector3 mousePosition;

		private static bool pressed;

		private static bool held;

		private static bool down;

		private static bool up;

		/// <summary>Set by the host: where the pointer is and whether its button is pressed.</summary>
		public static void SetPointer(Vector3 position, bool isPressed)
		{
			mousePosition = position;
			pressed = isPressed;
		}

		internal static void beginFrame()
		{
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
		}

		internal static void reset()
		{
			pressed = held = down = up = false;
		}

		public static bool GetMouseButton(int button)
		{
			return held;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return up;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("ERROR: " + message);
		}
	}

	public static class Application
	{
		public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-save");
	}

	public enum KeyCode
	{
		None, Backspace, Return, Space, Quote, Comma, Minus, Period, Slash,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Semicolon, Equals, LeftBracket, Backslash, RightBracket, BackQuote, At,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus,
		UpArrow, DownArrow, RightArrow, LeftArrow, F1, F2
	}
}
