/*
 * Wraps a spawned GameObject with a tick countdown: update sets isRemove when time reaches exactly
 * zero, and close destroys the object.
 */
using System;
using UnityEngine;

public class MyEffect
{
    public MyEffect()
    {
    }

    public MyEffect(GameObject obj, int time)
    {
        this.gameObject = obj;
        this.time = time;
    }

    public virtual void update()
    {
        this.time--;
        if (this.time == 0)
        {
            this.isRemove = true;
        }
    }

    public virtual void close()
    {
        UnityEngine.Object.DestroyObject(this.gameObject);
    }

    public GameObject gameObject;

    public int time;

    public bool isRemove;
}
