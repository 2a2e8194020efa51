using UnityEngine;
using System.Collections;

/// <summary>
/// Thin wrapper over Hashtable; get returns null for a missing key.
/// </summary>
public class MyHashTable
{

	public Hashtable h = new Hashtable();

	public MyHashTable()
	{

	}

	public object get(object k)
	{
		return h[k];
	}

	public void clear()
	{
		h.Clear();
	}

	public IDictionaryEnumerator GetEnumerator()
	{
		return h.GetEnumerator();
	}

	public int size()
	{
		return h.Count;
	}
	/**
	 * asign value to key
	 * 
	 * @param k
	 *            key
	 * @param v
	 *            value
	 */
	public void put(object k, object v)
	{
		if (h.ContainsKey(k))
		{
			h.Remove(k);
		}
		h.Add(k, v);
	}
	/**
	 * remove an eliment with specific key
	 * 
	 * @param k
	 *            key
	 */
	public void remove(object k)
	{
		h.Remove(k);
	}

	public void Remove(string key)
	{
		h.Remove(key);
	}

}
