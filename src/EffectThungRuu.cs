/*
 * A MyEffect whose close, after the base close, destroys every fragment object in tranManh and
 * then objThungRuou. tranManh must be assigned before close.
 */
using UnityEngine;

public class EffectThungRuu : MyEffect {

	public Transform[] tranManh;
	public GameObject objThungRuou;
	
	public EffectThungRuu (GameObject obj, int time)
	{
		gameObject = obj;
		this.time = time;
	}

	public override void update ()
	{
		base.update ();
	}

	public override void close ()
	{
		base.close ();
		for(int i = 0; i < tranManh.Length; i++){
			GameObject.DestroyObject(tranManh[i].gameObject);
		}
		GameObject.DestroyObject(objThungRuou);
	}
}
