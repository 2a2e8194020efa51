using UnityEngine;

/// <summary>
/// A sprite drawn on a child object. x, y is its top-left corner and w, h its size, all in screen
/// pixels from the top left; the sprite is scaled so it covers exactly that rectangle.
/// </summary>
public class MySpriteRender
{
	public GameObject obj;

	public SpriteRenderer spr;

	public float x;

	public float y;

	public float w;

	public float h;

	/// <summary>
	/// A fixed drawn width in pixels, or 0 to draw the sprite at its own size times perZoom.
	/// </summary>
	private float w0;

	public MySpriteRender(GameObject parent, string name, MyImage img, int layer)
		: this(parent, name, img.material, img.sprite, layer, 0f)
	{
	}

	public MySpriteRender(GameObject parent, string name, string path, int layer)
		: this(parent, name, new MyImage(path), layer)
	{
	}

	public MySpriteRender(GameObject parent, string name, Material material, Sprite sprite, int layer, float w0)
	{
		obj = new GameObject(name);
		obj.transform.parent = parent.transform;
		spr = obj.AddComponent<SpriteRenderer>();
		spr.sortingOrder = layer;
		this.w0 = w0;
		setSprite(sprite, material);
	}

	public void setPosition(float x, float y)
	{
		this.x = x;
		this.y = y;
		obj.transform.position = new Vector3((x + w / 2f) * MyCanvas.perW - MyCanvas.w / 2f, MyCanvas.h / 2f - (y + h / 2f) * MyCanvas.perH, 0f);
	}

	public void setImage(MyImage img)
	{
		setSprite(img.sprite, img.material);
	}

	/// <summary>
	/// Changes the picture and scales it to the new size, keeping the top-left corner.
	/// </summary>
	public void setSprite(Sprite sprite, Material material)
	{
		spr.sprite = sprite;
		spr.material = material;
		if (sprite == null)
		{
			w = h = 0f;
			return;
		}
		w = w0 > 0f ? w0 : sprite.rect.width * MyCanvas.perZoom;
		h = w0 > 0f ? w0 * sprite.rect.height / sprite.rect.width : sprite.rect.height * MyCanvas.perZoom;
		Vector3 parentScale = obj.transform.parent.lossyScale;
		float sx = w * MyCanvas.perW / (sprite.rect.width / sprite.pixelsPerUnit);
		float sy = h * MyCanvas.perH / (sprite.rect.height / sprite.pixelsPerUnit);
		obj.transform.localScale = new Vector3(sx / parentScale.x, sy / parentScale.y, 1f);
		setPosition(x, y);
	}
}
