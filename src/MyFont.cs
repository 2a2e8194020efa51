using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Static font cache plus text measuring and word wrapping; loadFont must run before the static
/// splitter, which measures with fontArial.
/// </summary>
public class MyFont
{

	public static Font fontArial;
	public static Font fontShow;
	public static Font fontBALIHOSCRIPT;
	public static Font fontAzuki;
	public static Font fontBRAWLS;
	public static Font fontBREESERIF;

	public static void loadFont()
	{
		fontArial = (Font)Resources.Load("font/arial");
		fontShow = (Font)Resources.Load("font/SHOWG");
		fontBALIHOSCRIPT = (Font)Resources.Load("font/BALIHOSCRIPT");
		fontAzuki = (Font)Resources.Load("font/UTM Azuki");
		fontBRAWLS = (Font)Resources.Load("font/UVF BRAWLS Typeface");
		fontBREESERIF = (Font)Resources.Load("font/BREESERIF");

	}

	/// <summary>
	/// Width in whole pixels, truncated from the float GUIStyle measure; a fresh style is built on
	/// every call.
	/// </summary>
	public static int getWidthFont(String s, Font font, int size)
	{
		GUIStyle gs = new GUIStyle();
		gs.font = font;
		gs.fontSize = size;
		return (int)gs.CalcSize(new GUIContent(s)).x;
	}

	public String[] splitStrInLine(String src, int lineWidth, Font myfont, int size)
	{
		ArrayList v = this.splitStrInLineA(src, lineWidth, myfont, size);
		String[] strs = new string[v.Count];
		for (int i = 0; i < v.Count; i++)
		{
			strs[i] = (String)v[i];
		}
		return strs;
	}

	/// <summary>
	/// Greedy wrap: grow a line a character at a time until it reaches lineWidth, then back up to
	/// the last word break; a word with no break is cut mid-word.
	/// </summary>
	public ArrayList splitStrInLineA(String src, int lineWidth, Font myfont, int size)
	{
		ArrayList v = new ArrayList();
		int start = 0;
		int end = 0;
		int len = src.Length;
		// Strings under five characters are returned as a single line without measuring.
		if (len < 5)
		{
			v.Add(src);
			return v;
		}
		String tmp = String.Empty;
		try
		{
			while (true)
			{
				// The width is checked before a character is added, so a line may run one
				// character past lineWidth.
				while (getWidth(tmp, myfont, size) < lineWidth)
				{
					tmp += src[end];
					end++;
					if (src[end] == '\n')
					{
						break;
					}
					if (end >= len - 1)
					{
						end = len - 1;
						break;
					}
				}
				// Stopped by the width, end is the first unmeasured character: step back onto the
				// last one in tmp, so the line is the text measured.
				if (end != (len - 1) && src[end] != '\n' && end > start)
				{
					end--;
				}
				// If the cut lands inside a word, walk end back to the last non-space character
				// before a space or newline.
				if (end != (len - 1) && src[end + 1] != ' ')
				{
					int endCut = end;

					while (true)
					{
						if (src[end + 1] == '\n')
						{
							break;
						}

						if (src[end + 1] == ' ' && src[end] != ' ')
						{
							break;
						}

						if (end == start)
						{
							break;// break to the middle
						}

						end--;
					}
					// No break found back to the line start, so keep the full measured line rather
					// than an empty one.
					if (end == start)
					{
						end = endCut;
					}
				}
				// end is inclusive, so the line runs from start to end: start 3, end 7 gives 5
				// characters.
				String tt = src.Substring(start, end + 1 - start);
				// cat ky tu \n o dau
				if (tt[0] == '\n')
				{
					tt = tt.Substring(1, tt.Length - 1);
				}
				// cat ky tu \n o cuoi
				if (tt[tt.Length - 1] == '\n')
				{
					tt = tt.Substring(0, tt.Length - 1);
				}

				v.Add(tt);

				// Reaching the final index ends the loop; every exit relies on end never passing
				// len - 1.
				if (end == (len - 1))
				{
					break;
				}
				// start from next of line
				start = end + 1;
				// bo qua dau cach o dau dong
				for (; start != (len - 1) && src[start] == ' '; start++)
				{
				}
				// A start on the last index ends the loop, keeping that character if it is not blank.
				if (start == (len - 1))
				{
					if (!char.IsWhiteSpace(src[start]))
					{
						v.Add(src.Substring(start));
					}
					break;
				}
				end = start; // bat dau xet tu cho cat' (dong tiep)
				tmp = String.Empty;
			}
		}
		catch (Exception e)
		{
			// Any index error falls back to the whole source as one line after the lines already
			// added.
			Debug.LogError("EXCEPTION WHEN REAL SPLIT " + src + "\nend=" + end + "\n" + e.Message + "\n" + e.StackTrace);
			v.Add(src);
		}
		return v;
	}

	public int getWidth(String str, Font myfont, int size)
	{
		return this.getWidthExactOf(str, myfont, size);
	}

	/// <summary>
	/// Returns 0 when measuring throws, which lets the wrap loop keep adding characters.
	/// </summary>
	public int getWidthExactOf(String s, Font myfont, int size)
	{
		try
		{

			GUIStyle gs = new GUIStyle();
			gs.font = myfont;
			gs.fontSize = size;
			return (int)gs.CalcSize(new GUIContent(s)).x;
		}
		catch (Exception e)
		{
			Debug.LogError("GET WIDTH OF " + s + " FAIL.\n" + e.Message + "\n" + e.StackTrace);
		}
		return 0;
	}

	/// <summary>
	/// Reads 0xRRGGBB; each channel is divided by 255, so 0xFF gives full intensity.
	/// </summary>
	public static Color getColor(int rgb)
	{
		float r, g, b;
		int blue = rgb & 0xff;
		int green = (rgb >> 8) & 0xff;
		int red = (rgb >> 16) & 0xff;
		b = blue / 255f;
		g = green / 255f;
		r = red / 255f;
		return new Color(r, g, b);
	}

	// return array string
	public static String[] splitStrInLine(String src, int lineWidth, int sizeFont)
	{
		ArrayList v = splitStrInLineA(src, lineWidth, sizeFont);
		String[] strs = new string[v.Count];
		for (int i = 0; i < v.Count; i++)
		{
			strs[i] = (String)v[i];
		}
		return strs;
	}

	/// <summary>
	/// Static twin of splitStrInLineA that always measures with fontArial.
	/// </summary>
	public static ArrayList splitStrInLineA(String src, int lineWidth, int sizeFont)
	{
		ArrayList v = new ArrayList();
		int start = 0;
		int end = 0;
		int len = src.Length;
		if (len < 5)
		{
			v.Add(src);
			return v;
		}
		String tmp = String.Empty;
		try
		{
			while (true)
			{
				while (getWidthFont(tmp, fontArial, sizeFont) < lineWidth)
				{
					tmp += src[end];
					end++;
					if (src[end] == '\n')
					{
						break;
					}
					if (end >= len - 1)
					{
						end = len - 1;
						break;
					}
				}
				if (end != (len - 1) && src[end] != '\n' && end > start)
				{
					end--;
				}
				if (end != (len - 1) && src[end + 1] != ' ')
				{
					int endCut = end;

					while (true)
					{
						if (src[end + 1] == '\n')
						{
							break;
						}

						if (src[end + 1] == ' ' && src[end] != ' ')
						{
							break;
						}

						if (end == start)
						{
							break;// break to the middle
						}

						end--;
					}
					if (end == start)
					{
						end = endCut;
					}
				}
				String tt = src.Substring(start, end + 1 - start);
				// cat ky tu \n o dau
				if (tt[0] == '\n')
				{
					tt = tt.Substring(1, tt.Length - 1);
				}
				// cat ky tu \n o cuoi
				if (tt[tt.Length - 1] == '\n')
				{
					tt = tt.Substring(0, tt.Length - 1);
				}

				v.Add(tt);

				if (end == (len - 1))
				{
					break;
				}
				// start from next of line
				start = end + 1;
				// bo qua dau cach o dau dong
				for (; start != (len - 1) && src[start] == ' '; start++)
				{
				}
				if (start == (len - 1))
				{
					if (!char.IsWhiteSpace(src[start]))
					{
						v.Add(src.Substring(start));
					}
					break;
				}
				end = start; // bat dau xet tu cho cat' (dong tiep)
				tmp = String.Empty;
			}
		}
		catch (Exception e)
		{
			Debug.LogError("EXCEPTION WHEN REAL SPLIT " + src + "\nend=" + end + "\n" + e.Message + "\n" + e.StackTrace);
			v.Add(src);
		}
		return v;
	}
}
