/*
 * Loads a Material and a Sprite from the same Resources path; either stays null when not found.
 */
using UnityEngine;

public class MyImage
{
    public MyImage(string path)
    {
        this.material = Resources.Load<Material>(path);
        this.sprite = Resources.Load<Sprite>(path);
    }

    public Sprite sprite;

    public Material material;
}
