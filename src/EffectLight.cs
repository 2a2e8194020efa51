/*
 * A MyEffect whose close also destroys the objects of its start and end transforms. Both must be
 * assigned before close runs.
 */
using UnityEngine;

public class EffectLight : MyEffect {

	public Transform tranStartEff;
	public Transform tranEndEff;
	
	public EffectLight (GameObject obj, int time)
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
		GameObject.DestroyObject(tranStartEff.gameObject);
		GameObject.DestroyObject(tranEndEff.gameObject);
		base.close ();
	}
}
