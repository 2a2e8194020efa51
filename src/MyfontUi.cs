/*
 * Draws a string as a row of sprite glyphs under a Unity UI parent, either as a plain panel or as
 * a clickable button. load() must first fill the static sprite arrays, since each constructor
 * picks one of them by the type code and looks up one sprite per character. The summed glyph
 * widths times zoom set the container width, and the glyphs are laid out left to right starting at
 * -w/2.
 */
using UnityEngine;
using UnityEngine.Events;

public class MyfontUi
{
	public GameObject game;
	static Sprite[] sprNumber;
	static Sprite[] sprFont_1;
	static Sprite[] sprFont_blue;
	static Sprite[] sprFontYellow;
	static Sprite[] fontKhmerGray20;

	public const sbyte NUMBER = 0;
	public const sbyte FONT_1 = 1;
	public const sbyte FONT_BLUE = 2;
	public const sbyte FONT_YELLOW = 3;
	public const sbyte FONT_KHMER_GRAY_20 = 4;

	public const sbyte PANNEL = 0;
	public const sbyte BUTTON = 1;

	public float x;
	public float y;
	public float w;
	public float h;

	public MyfontUi()
	{

	}

	/// <summary>
	/// Height is the tallest glyph, and h starts from the field default of 0. Layout example with
	/// zoom 1 and glyph widths 10 and 20: w is 30, the first glyph's centre lands at -15 + 5 = -10,
	/// and the second lands at -15 + 20 = 5.
	/// </summary>
	public MyfontUi(Transform trans, float xText, float yText, string str, sbyte type, float zoom)
	{
		x = xText;
		y = yText;
		Sprite[] sprFont = null;
		switch (type)
		{
			case NUMBER:
				sprFont = sprNumber;
				break;
			case FONT_1:
				sprFont = sprFont_1;
				break;
			case FONT_BLUE:
				sprFont = sprFont_blue;
				break;
			case FONT_YELLOW:
				sprFont = sprFontYellow;
				break;
			case FONT_KHMER_GRAY_20:
				sprFont = fontKhmerGray20;
				break;
		}

		w = 0;
		char[] arrChar = str.ToCharArray();
		Sprite[] arrSprite = new Sprite[arrChar.Length];
		for (int i = 0; i < arrChar.Length; i++)
		{
			if (arrChar[i] == ' ')
				arrChar[i] = '`';
			Sprite spr = getSpr(sprFont, arrChar[i]);
			w += spr.rect.width;
			arrSprite[i] = spr;
			if (h < spr.rect.height)
				h = spr.rect.height;
		}
		h *= zoom;
		w *= zoom;
		game = MyUI.CreatePanel(trans, xText, yText, w, h, "flyText" + str);
		float count = 0;
		for (int i = 0; i < arrSprite.Length; i++)
		{
			count += arrSprite[i].rect.width * zoom / 2;
			MyUI.CreateImage(game.transform, -w / 2 + count, 0, arrSprite[i].rect.width * zoom, arrSprite[i].rect.height * zoom, arrSprite[i]);
			count += arrSprite[i].rect.width * zoom / 2;
		}
	}

	public MyfontUi(Transform trans, float xText, float yText, string str, sbyte type, float zoom, UnityAction eventListner)
	{
		x = xText;
		y = yText;
		Sprite[] sprFont = null;
		switch (type)
		{
			case NUMBER:
				sprFont = sprNumber;
				break;
			case FONT_1:
				sprFont = sprFont_1;
				break;
			case FONT_BLUE:
				sprFont = sprFont_blue;
				break;
			case FONT_YELLOW:
				sprFont = sprFontYellow;
				break;
			case FONT_KHMER_GRAY_20:
				sprFont = fontKhmerGray20;
				break;
		}

		w = 0;
		// Unlike the panel constructor, height comes from the first sprite in the array, and every
		// glyph is stretched to that height.
		h = sprFont[0].rect.height * zoom;
		char[] arrChar = str.ToCharArray();
		Sprite[] arrSprite = new Sprite[arrChar.Length];
		for (int i = 0; i < arrChar.Length; i++)
		{
			if (arrChar[i] == ' ')
				arrChar[i] = '`';
			Sprite spr = getSpr(sprFont, arrChar[i]);
			w += spr.rect.width;
			arrSprite[i] = spr;
		}
		w *= zoom;
		game = MyUI.CreateButton(trans, xText, yText, w, h, null, eventListner);
		float count = 0;
		for (int i = 0; i < arrSprite.Length; i++)
		{
			count += arrSprite[i].rect.width * zoom / 2;
			MyUI.CreateImage(game.transform, -w / 2 + count, 0, arrSprite[i].rect.width * zoom, h, arrSprite[i]);
			count += arrSprite[i].rect.width * zoom / 2;
		}
	}

	public static void load()
	{
		Out.println("load font");
		sprNumber = Resources.LoadAll<Sprite>("GUI/fontImage/fontNum");
		sprFont_1 = Resources.LoadAll<Sprite>("GUI/fontImage/font_01");
		sprFont_blue = Resources.LoadAll<Sprite>("GUI/fontImage/font_Xanh");
		sprFontYellow = Resources.LoadAll<Sprite>("GUI/fontImage/fontYellow");
	}

	/// <summary>
	/// Reapplies the x and y given at construction as the anchored position.
	/// </summary>
	public void setPosition()
	{
		RectTransform tran = game.GetComponent<RectTransform>();
		tran.anchoredPosition = new Vector2(x, y);
	}

	public void close()
	{
		Object.DestroyObject(game);
	}

	/// <summary>
	/// Scans in array order and returns the first match. '?' and ',' also match sprites named "hoi"
	/// and "phay"; other characters match only a sprite whose name is the character itself. An
	/// unmatched character gets spr[0], so it still takes up width instead of failing.
	/// </summary>
	static Sprite getSpr(Sprite[] spr, char c)
	{
		for (int i = 0; i < spr.Length; i++)
		{
			if (c == '?' && spr[i].name == "hoi")
				return spr[i];
			if (c == ',' && spr[i].name == "phay")
				return spr[i];
			if (spr[i].name == c.ToString())
				return spr[i];
		}
		return spr[0];
	}
}
