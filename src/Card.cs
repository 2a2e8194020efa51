/*
 * Represents one card drawn by a sprite, kept in logical coordinates that map to the screen: x
 * runs right from the left edge and y runs down from the top, scaled by MyCanvas.perW and perH.
 * update eases the card toward positionTo, then shrinks it away if it is flagged for removal. It
 * returns true only when nothing is left to animate.
 */
using UnityEngine;

public class Card
{
	public Card(sbyte id)
	{
		this.ID = id;
	}

	public Card(sbyte id, MySpriteRender spr, float x, float y)
	{
		this.mSprite = spr;
		this.transform = spr.obj.transform;
		this.ID = id;
		this.position = (this.positionTo = new Vector2(x, y));
		// Example: x 0, y 0 lands at (-w/2, h/2), the top-left corner.
		this.xReal = -MyCanvas.w / 2f + x * MyCanvas.perW;
		this.yReal = MyCanvas.h / 2f - y * MyCanvas.perH;
		spr.obj.transform.position = new Vector3(this.xReal, this.yReal);
		this.xZoom = spr.obj.transform.localScale.x;
	}

	public bool update()
	{
		// A zero positionTo means there is no target, so cards at rest skip the move.
		if (this.position != this.positionTo && this.positionTo != Vector2.zero)
		{
			this.position = Vector2.Lerp(this.position, this.positionTo, 15f * Time.deltaTime);
			// Lerp alone only approaches the target, so the last 0.1 units are snapped.
			if (Vector2.Distance(this.position, this.positionTo) < 0.1f)
			{
				this.position = this.positionTo;
			}
			this.transform.position = new Vector3(-MyCanvas.w / 2f + this.position.x * MyCanvas.perW, MyCanvas.h / 2f - this.position.y * MyCanvas.perH);
			return false;
		}
		if (this.isRemove)
		{
			if (this.transform.localScale.x > 0f)
			{
				this.transform.localScale = new Vector3(this.transform.localScale.x - 0.05f, this.transform.localScale.y - 0.05f, this.transform.localScale.y);
				return false;
			}
			// Once fully shrunk, the card is marked empty with ID -2, the value setID treats as
			// having no sprite.
			this.ID = -2;
			this.isRemove = false;
		}
		return true;
	}

	public void setPosition(Vector2 pos)
	{
		this.position = pos;
		this.transform.position = new Vector3(-MyCanvas.w / 2f + this.position.x * MyCanvas.perW, MyCanvas.h / 2f - this.position.y * MyCanvas.perH);
	}

	public void setID(sbyte id)
	{
		this.ID = id;
		this.transform.localScale = new Vector3(this.xZoom, this.xZoom, 1f);
		if (id == -2)
		{
			this.mSprite.spr.sprite = null;
			this.mSprite.spr.material = null;
		}
		else
		{
			this.mSprite.spr.sprite = MapScr.sprCard[this.ID];
			this.mSprite.spr.material = MapScr.matCard[this.ID];
		}
	}

	public MySpriteRender mSprite;

	public Transform transform;

	public Vector2 position;

	public Vector2 positionTo = Vector2.zero;

	private float xReal;

	private float yReal;

	private float xToReal;

	private float yToReal;

	private float xZoom;

	public sbyte ID;

	public bool isRemove;
}
