/*
 * Gives the car a random body material at start and, after DisableTime seconds, stops every listed
 * rotation tween.
 */
using UnityEngine;

public class CarColorChange : MonoBehaviour {


	public Material[] CarColorList;
	public MeshRenderer bodyMesh;
	public TweenRotation[] tweenRotaionList;
	public float DisableTime;

	void Start () {

		ApplyRandomCarColor ();
		Invoke ("FinishedPoint", DisableTime);

	}

	void ApplyRandomCarColor ()
	{
		// The int overload of Random.Range excludes its upper bound, so any index from 0 to
		// Length-1 can be picked.
		bodyMesh.material = CarColorList [Random.Range (0, CarColorList.Length)];
	}                

	public void FinishedPoint ()
	{
		for (int i = 0; i < tweenRotaionList.Length; i++) {
			tweenRotaionList [i].enabled = false;
		}
	}
}
