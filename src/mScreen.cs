/*
 * Base screen type: show() sets the instance as MyCanvas.currentScr, and the other virtual hooks
 * do nothing unless overridden.
 */
using UnityEngine;

public class mScreen
{
	public bool isClose;
	public mScreen()
	{
	}

	public virtual void show()
	{
		MyCanvas.currentScr = this;
	}

	public virtual void update()
	{
	}

	public virtual void fixUpdate()
	{
	}

	public virtual void updateKey()
	{
	}

	public virtual void close()
	{
	}
}
