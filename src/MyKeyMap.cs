/*
 * Translates Unity key names into integer character codes through one static table, filled once by
 * the static constructor before map or mapRelease is first used. Keys are KeyCode names,
 * optionally prefixed with "shift", "CapsLock" or "CapsLockshift", so a caller builds the modifier
 * state into the string before calling map, while mapRelease looks up only the bare name.
 * Printable keys map to their character code. The arrow, F1, F2, Backspace and Return keys map to
 * negative codes. Any key not in the table yields 0, which no entry uses.
 */
using UnityEngine;
using System.Collections;

public class MyKeyMap
{
	/// <summary>
	/// Keys are strings, not KeyCode values, so a lookup must pass KeyCode.ToString() text plus any
	/// prefix, and values are boxed ints that map and mapRelease unbox. Several keys share a value:
	/// Alpha1 and Keypad1 both give '1' (49).
	/// </summary>
	static Hashtable h = new Hashtable();

	static MyVector listKey = new MyVector();
	/// <summary>
	/// Runs once, before the first access to the class. Hashtable.Add throws on a key already
	/// present, so adding a duplicate entry here would make the static constructor fail and every
	/// later use of MyKeyMap throw a TypeInitializationException.
	/// </summary>
	static MyKeyMap()
	{

		// Unshifted letters map to lowercase: the key "A" gives 'a', 97.
		h.Add(KeyCode.A.ToString(), (int)(char)'a');
		h.Add(KeyCode.B.ToString(), (int)(char)'b');
		h.Add(KeyCode.C.ToString(), (int)(char)'c');
		h.Add(KeyCode.D.ToString(), (int)(char)'d');
		h.Add(KeyCode.E.ToString(), (int)(char)'e');
		h.Add(KeyCode.F.ToString(), (int)(char)'f');
		h.Add(KeyCode.G.ToString(), (int)(char)'g');
		h.Add(KeyCode.H.ToString(), (int)(char)'h');
		h.Add(KeyCode.I.ToString(), (int)(char)'i');
		h.Add(KeyCode.J.ToString(), (int)(char)'j');
		h.Add(KeyCode.K.ToString(), (int)(char)'k');
		h.Add(KeyCode.L.ToString(), (int)(char)'l');
		h.Add(KeyCode.M.ToString(), (int)(char)'m');
		h.Add(KeyCode.N.ToString(), (int)(char)'n');
		h.Add(KeyCode.O.ToString(), (int)(char)'o');
		h.Add(KeyCode.P.ToString(), (int)(char)'p');
		h.Add(KeyCode.Q.ToString(), (int)(char)'q');
		h.Add(KeyCode.R.ToString(), (int)(char)'r');
		h.Add(KeyCode.S.ToString(), (int)(char)'s');
		h.Add(KeyCode.T.ToString(), (int)(char)'t');
		h.Add(KeyCode.U.ToString(), (int)(char)'u');
		h.Add(KeyCode.V.ToString(), (int)(char)'v');
		h.Add(KeyCode.W.ToString(), (int)(char)'w');
		h.Add(KeyCode.X.ToString(), (int)(char)'x');
		h.Add(KeyCode.Y.ToString(), (int)(char)'y');
		h.Add(KeyCode.Z.ToString(), (int)(char)'z');

		// These are the digit-row keys. Alpha2 is added further down among the punctuation, and
		// insertion order does not matter to a Hashtable lookup.
		h.Add(KeyCode.Alpha0.ToString(), (int)(char)'0');
		h.Add(KeyCode.Alpha1.ToString(), (int)(char)'1');
		h.Add(KeyCode.Alpha3.ToString(), (int)(char)'3');
		h.Add(KeyCode.Alpha4.ToString(), (int)(char)'4');
		h.Add(KeyCode.Alpha5.ToString(), (int)(char)'5');
		h.Add(KeyCode.Alpha6.ToString(), (int)(char)'6');
		h.Add(KeyCode.Alpha7.ToString(), (int)(char)'7');
		h.Add(KeyCode.Alpha8.ToString(), (int)(char)'8');
		h.Add(KeyCode.Alpha9.ToString(), (int)(char)'9');
		h.Add(KeyCode.Space.ToString(), (int)' ');
		// These keys get negative codes, which cannot clash with the character codes in this
		// table, since those are all 32 or above. A caller can tell them apart by sign alone.
		h.Add(KeyCode.F1.ToString(), -21);
		h.Add(KeyCode.F2.ToString(), -22);
		h.Add(KeyCode.UpArrow.ToString(), -1);
		h.Add(KeyCode.DownArrow.ToString(), -2);
		h.Add(KeyCode.LeftArrow.ToString(), -3);
		h.Add(KeyCode.RightArrow.ToString(), -4);
		h.Add(KeyCode.Backspace.ToString(), -8);
		h.Add(KeyCode.Return.ToString(), -5);
		h.Add(KeyCode.Alpha2.ToString(), (int)(char)'2');
		h.Add(KeyCode.Period.ToString(), (int)(char)'.');
		h.Add(KeyCode.Comma.ToString(), (int)(char)',');
		h.Add(KeyCode.Semicolon.ToString(), (int)(char)';');
		h.Add(KeyCode.Quote.ToString(), (int)(char)'\'');
		h.Add(KeyCode.Slash.ToString(), (int)(char)'/');
		h.Add(KeyCode.BackQuote.ToString(), (int)(char)'`');
		h.Add(KeyCode.At.ToString(), (int)(char)'@');
		h.Add(KeyCode.LeftBracket.ToString(), (int)(char)'[');
		h.Add(KeyCode.RightBracket.ToString(), (int)(char)']');

		// Keypad keys reuse the codes of the matching main-keyboard characters, so the result does
		// not tell KeypadDivide from Slash, or Keypad1 from Alpha1.
		h.Add(KeyCode.KeypadPlus.ToString(), (int)(char)'+');
		h.Add(KeyCode.KeypadMinus.ToString(), (int)(char)'-');
		h.Add(KeyCode.KeypadMultiply.ToString(), (int)(char)'*');
		h.Add(KeyCode.KeypadDivide.ToString(), (int)(char)'/');
		h.Add(KeyCode.Backslash.ToString(), (int)(char)'\\');

		h.Add(KeyCode.Keypad0.ToString(), (int)(char)'0');
		h.Add(KeyCode.Keypad1.ToString(), (int)(char)'1');
		h.Add(KeyCode.Keypad2.ToString(), (int)(char)'2');
		h.Add(KeyCode.Keypad3.ToString(), (int)(char)'3');
		h.Add(KeyCode.Keypad4.ToString(), (int)(char)'4');
		h.Add(KeyCode.Keypad5.ToString(), (int)(char)'5');
		h.Add(KeyCode.Keypad6.ToString(), (int)(char)'6');
		h.Add(KeyCode.Keypad7.ToString(), (int)(char)'7');
		h.Add(KeyCode.Keypad8.ToString(), (int)(char)'8');
		h.Add(KeyCode.Keypad9.ToString(), (int)(char)'9');

		h.Add(KeyCode.Minus.ToString(), (int)(char)'-');
		h.Add(KeyCode.Equals.ToString(), (int)(char)'=');



		//SHIFT
		h.Add("shift" + KeyCode.Alpha1.ToString(), (int)(char)'!');
		// Shifted entries use the key "shift" + name, for example "shiftAlpha1" gives '!' (33).
		// Only the keys listed here have shifted forms, so "shiftSpace" or "shiftF1" is absent and
		// map returns 0 for it rather than the unshifted code.
		h.Add("shift" + KeyCode.Alpha2.ToString(), (int)(char)'@');
		h.Add("shift" + KeyCode.Alpha3.ToString(), (int)(char)'#');
		h.Add("shift" + KeyCode.Alpha4.ToString(), (int)(char)'$');
		h.Add("shift" + KeyCode.Alpha5.ToString(), (int)(char)'%');
		h.Add("shift" + KeyCode.Alpha6.ToString(), (int)(char)'^');
		h.Add("shift" + KeyCode.Alpha7.ToString(), (int)(char)'&');
		h.Add("shift" + KeyCode.Alpha8.ToString(), (int)(char)'*');
		h.Add("shift" + KeyCode.Alpha9.ToString(), (int)(char)'(');
		h.Add("shift" + KeyCode.Alpha0.ToString(), (int)(char)')');

		h.Add("shift" + KeyCode.Minus.ToString(), (int)(char)'_');
		h.Add("shift" + KeyCode.Equals.ToString(), (int)(char)'+');
		h.Add("shift" + KeyCode.Period.ToString(), (int)(char)'>');
		h.Add("shift" + KeyCode.Comma.ToString(), (int)(char)'<');
		h.Add("shift" + KeyCode.Semicolon.ToString(), (int)(char)':');
		h.Add("shift" + KeyCode.Quote.ToString(), (int)(char)'\"');
		h.Add("shift" + KeyCode.BackQuote.ToString(), (int)(char)'~');
		h.Add("shift" + KeyCode.LeftBracket.ToString(), (int)(char)'{');
		h.Add("shift" + KeyCode.RightBracket.ToString(), (int)(char)'}');
		h.Add("shift" + KeyCode.Backslash.ToString(), (int)(char)'|');
		h.Add("shift" + KeyCode.Slash.ToString(), (int)(char)'?');

		// Shifted letters give uppercase: "shiftA" gives 'A', 65.
		h.Add("shift" + KeyCode.A.ToString(), (int)(char)'A');
		h.Add("shift" + KeyCode.B.ToString(), (int)(char)'B');
		h.Add("shift" + KeyCode.C.ToString(), (int)(char)'C');
		h.Add("shift" + KeyCode.D.ToString(), (int)(char)'D');
		h.Add("shift" + KeyCode.E.ToString(), (int)(char)'E');
		h.Add("shift" + KeyCode.F.ToString(), (int)(char)'F');
		h.Add("shift" + KeyCode.G.ToString(), (int)(char)'G');
		h.Add("shift" + KeyCode.H.ToString(), (int)(char)'H');
		h.Add("shift" + KeyCode.I.ToString(), (int)(char)'I');
		h.Add("shift" + KeyCode.J.ToString(), (int)(char)'J');
		h.Add("shift" + KeyCode.K.ToString(), (int)(char)'K');
		h.Add("shift" + KeyCode.L.ToString(), (int)(char)'L');
		h.Add("shift" + KeyCode.M.ToString(), (int)(char)'M');
		h.Add("shift" + KeyCode.N.ToString(), (int)(char)'N');
		h.Add("shift" + KeyCode.O.ToString(), (int)(char)'O');
		h.Add("shift" + KeyCode.P.ToString(), (int)(char)'P');
		h.Add("shift" + KeyCode.Q.ToString(), (int)(char)'Q');
		h.Add("shift" + KeyCode.R.ToString(), (int)(char)'R');
		h.Add("shift" + KeyCode.S.ToString(), (int)(char)'S');
		h.Add("shift" + KeyCode.T.ToString(), (int)(char)'T');
		h.Add("shift" + KeyCode.U.ToString(), (int)(char)'U');
		h.Add("shift" + KeyCode.V.ToString(), (int)(char)'V');
		h.Add("shift" + KeyCode.W.ToString(), (int)(char)'W');
		h.Add("shift" + KeyCode.X.ToString(), (int)(char)'X');
		h.Add("shift" + KeyCode.Y.ToString(), (int)(char)'Y');
		h.Add("shift" + KeyCode.Z.ToString(), (int)(char)'Z');


		//CAPSLOCK
		h.Add("CapsLock" + KeyCode.A.ToString(), (int)(char)'A');
		// Caps Lock entries exist for letters only. There is no "CapsLockAlpha1", so a caller that
		// prefixes every key with "CapsLock" gets 0 for digits, punctuation and Space.
		h.Add("CapsLock" + KeyCode.B.ToString(), (int)(char)'B');
		h.Add("CapsLock" + KeyCode.C.ToString(), (int)(char)'C');
		h.Add("CapsLock" + KeyCode.D.ToString(), (int)(char)'D');
		h.Add("CapsLock" + KeyCode.E.ToString(), (int)(char)'E');
		h.Add("CapsLock" + KeyCode.F.ToString(), (int)(char)'F');
		h.Add("CapsLock" + KeyCode.G.ToString(), (int)(char)'G');
		h.Add("CapsLock" + KeyCode.H.ToString(), (int)(char)'H');
		h.Add("CapsLock" + KeyCode.I.ToString(), (int)(char)'I');
		h.Add("CapsLock" + KeyCode.J.ToString(), (int)(char)'J');
		h.Add("CapsLock" + KeyCode.K.ToString(), (int)(char)'K');
		h.Add("CapsLock" + KeyCode.L.ToString(), (int)(char)'L');
		h.Add("CapsLock" + KeyCode.M.ToString(), (int)(char)'M');
		h.Add("CapsLock" + KeyCode.N.ToString(), (int)(char)'N');
		h.Add("CapsLock" + KeyCode.O.ToString(), (int)(char)'O');
		h.Add("CapsLock" + KeyCode.P.ToString(), (int)(char)'P');
		h.Add("CapsLock" + KeyCode.Q.ToString(), (int)(char)'Q');
		h.Add("CapsLock" + KeyCode.R.ToString(), (int)(char)'R');
		h.Add("CapsLock" + KeyCode.S.ToString(), (int)(char)'S');
		h.Add("CapsLock" + KeyCode.T.ToString(), (int)(char)'T');
		h.Add("CapsLock" + KeyCode.U.ToString(), (int)(char)'U');
		h.Add("CapsLock" + KeyCode.V.ToString(), (int)(char)'V');
		h.Add("CapsLock" + KeyCode.W.ToString(), (int)(char)'W');
		h.Add("CapsLock" + KeyCode.X.ToString(), (int)(char)'X');
		h.Add("CapsLock" + KeyCode.Y.ToString(), (int)(char)'Y');
		h.Add("CapsLock" + KeyCode.Z.ToString(), (int)(char)'Z');

		// Caps Lock together with Shift gives lowercase again. The prefix order is fixed, so
		// "CapsLockshiftA" gives 'a' (97) while "shiftCapsLockA" is not found and maps to 0.
		h.Add("CapsLockshift" + KeyCode.A.ToString(), (int)(char)'a');
		h.Add("CapsLockshift" + KeyCode.B.ToString(), (int)(char)'b');
		h.Add("CapsLockshift" + KeyCode.C.ToString(), (int)(char)'c');
		h.Add("CapsLockshift" + KeyCode.D.ToString(), (int)(char)'d');
		h.Add("CapsLockshift" + KeyCode.E.ToString(), (int)(char)'e');
		h.Add("CapsLockshift" + KeyCode.F.ToString(), (int)(char)'f');
		h.Add("CapsLockshift" + KeyCode.G.ToString(), (int)(char)'g');
		h.Add("CapsLockshift" + KeyCode.H.ToString(), (int)(char)'h');
		h.Add("CapsLockshift" + KeyCode.I.ToString(), (int)(char)'i');
		h.Add("CapsLockshift" + KeyCode.J.ToString(), (int)(char)'j');
		h.Add("CapsLockshift" + KeyCode.K.ToString(), (int)(char)'k');
		h.Add("CapsLockshift" + KeyCode.L.ToString(), (int)(char)'l');
		h.Add("CapsLockshift" + KeyCode.M.ToString(), (int)(char)'m');
		h.Add("CapsLockshift" + KeyCode.N.ToString(), (int)(char)'n');
		h.Add("CapsLockshift" + KeyCode.O.ToString(), (int)(char)'o');
		h.Add("CapsLockshift" + KeyCode.P.ToString(), (int)(char)'p');
		h.Add("CapsLockshift" + KeyCode.Q.ToString(), (int)(char)'q');
		h.Add("CapsLockshift" + KeyCode.R.ToString(), (int)(char)'r');
		h.Add("CapsLockshift" + KeyCode.S.ToString(), (int)(char)'s');
		h.Add("CapsLockshift" + KeyCode.T.ToString(), (int)(char)'t');
		h.Add("CapsLockshift" + KeyCode.U.ToString(), (int)(char)'u');
		h.Add("CapsLockshift" + KeyCode.V.ToString(), (int)(char)'v');
		h.Add("CapsLockshift" + KeyCode.W.ToString(), (int)(char)'w');
		h.Add("CapsLockshift" + KeyCode.X.ToString(), (int)(char)'x');
		h.Add("CapsLockshift" + KeyCode.Y.ToString(), (int)(char)'y');
		h.Add("CapsLockshift" + KeyCode.Z.ToString(), (int)(char)'z');
	}

	/// <summary>
	/// Looks up a fully composed key string. Hashtable's indexer returns null for a missing key,
	/// which is turned into 0 here; since no entry holds 0, a 0 result always means the key is
	/// unknown. A null k makes the Hashtable indexer throw ArgumentNullException.
	/// </summary>
	public static int map(string k)
	{
		object v = h[k];
		if (v == null)
			return 0;//tra ve 0 khi khong bi tim thay
		return (int)v;
	}

	/// <summary>
	/// Uses only the bare KeyCode name, so modifiers never apply: KeyCode.A gives 97 whether or not
	/// Shift or Caps Lock is held. A KeyCode with no entry, such as LeftShift, gives 0.
	/// </summary>
	public static int mapRelease(KeyCode k)
	{
		object v = h[k.ToString()];
		if (v == null)
			return 0;
		return (int)v;
	}

}
