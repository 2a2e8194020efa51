/*
 * Single-method contract for running an action at a Vector3 position.
 */
using UnityEngine;

public interface IActionPos
{
	void perform(Vector3 pos);
}
