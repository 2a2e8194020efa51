/*
 * Wraps a Unity TextMesh in a new child GameObject under a given background object and tracks its
 * width and height in canvas units, which are the world bounds divided by MyCanvas.perW and perH.
 * setPosition places it from canvas coordinates, setText refreshes the size, and close destroys
 * the child.
 */
using UnityEngine;

public class MyTextMesh
{
	public GameObject obj;

	public TextMesh textMesh;

	public Vector3 size;

	public float w;

	public float h;

	public float x;

	public float y;

	private Renderer render;

	public MyTextMesh(GameObject objBG, string text, int size, int color, sbyte layer)
	{
		obj = new GameObject();
		obj.transform.parent = objBG.transform;
		textMesh = obj.AddComponent<TextMesh>();
		textMesh.text = text;
		textMesh.characterSize = 0.1f;
		textMesh.fontSize = size;
		textMesh.color = MyFont.getColor(color);
		render = textMesh.GetComponent<Renderer>();
		w = render.bounds.size.x / MyCanvas.perW;
		h = render.bounds.size.y / MyCanvas.perH;
		render.sortingOrder = layer;
	}

	public MyTextMesh(GameObject objBG, string text, int size, int color, sbyte layer, Font font)
	{
		obj = new GameObject();
		obj.transform.parent = objBG.transform;
		textMesh = obj.AddComponent<TextMesh>();
		// The renderer takes the font's material so the glyphs are drawn from that font's texture.
		textMesh.GetComponent<Renderer>().material = font.material;
		textMesh.font = font;
		textMesh.text = text;
		textMesh.characterSize = 0.1f;
		textMesh.fontSize = size;
		textMesh.color = MyFont.getColor(color);
		render = textMesh.GetComponent<Renderer>();
		w = render.bounds.size.x / MyCanvas.perW;
		h = render.bounds.size.y / MyCanvas.perH;
		render.sortingOrder = layer;
	}

	public void setPosition(float x, float y)
	{
		this.x = x;
		this.y = y;
		// Canvas coordinates run right and down from the top-left; for example, (0, 0) maps to
		// (-MyCanvas.w/2, MyCanvas.h/2, 0).
		obj.transform.position = new Vector3(x * MyCanvas.perW - MyCanvas.w / 2f, MyCanvas.h / 2f - y * MyCanvas.perH, 0f);
	}

	public void setPosition(Vector3 pos)
	{
		// This overload leaves the stored x and y unchanged.
		obj.transform.position = pos;
	}

	public void setText(string text)
	{
		textMesh.text = text;
		w = render.bounds.size.x / MyCanvas.perW;
		h = render.bounds.size.y / MyCanvas.perH;
	}

	public void close()
	{
		UnityEngine.Object.DestroyObject(obj);
	}
}
