using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds UI objects: a panel placed by a RectTransform, an image, and a button with a click action.
/// </summary>
public class MyUI
{
	public static GameObject CreatePanel(Transform parent, float x, float y, float w, float h, string name)
	{
		GameObject obj = new GameObject(name, typeof(RectTransform));
		obj.transform.parent = parent;
		RectTransform rect = obj.GetComponent<RectTransform>();
		rect.anchoredPosition = new Vector2(x, y);
		rect.sizeDelta = new Vector2(w, h);
		return obj;
	}

	public static GameObject CreateImage(Transform parent, float x, float y, float w, float h, Sprite sprite)
	{
		GameObject obj = CreatePanel(parent, x, y, w, h, "image");
		obj.AddComponent<Image>().sprite = sprite;
		return obj;
	}

	public static GameObject CreateButton(Transform parent, float x, float y, float w, float h, Sprite sprite, UnityAction action)
	{
		GameObject obj = CreateImage(parent, x, y, w, h, sprite);
		obj.name = "button";
		obj.AddComponent<Button>().onClick.AddListener(action);
		return obj;
	}
}
