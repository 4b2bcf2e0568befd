/*
 * At Start, widens this object's box collider on x and z by the player's gold range, and leaves it
 * alone if PlayerAI.self is unset.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(BoxCollider))]
public class GoldGetRange : MonoBehaviour {
	public	BoxCollider boxCollider;
	// Use this for initialization
	public void Start () {
		if(PlayerAI.self){
			boxCollider = GetComponent(typeof(BoxCollider)) as BoxCollider;
			// For example, size (1,1,1) with range 2 becomes (3,1,3).
			float sizez = boxCollider.size.z + PlayerAI.self.GetGoldRange();
			boxCollider.size = new Vector3(boxCollider.size.x,boxCollider.size.y,sizez);
			float sizex = boxCollider.size.x + PlayerAI.self.GetGoldRange();
			boxCollider.size = new Vector3(sizex,boxCollider.size.y,boxCollider.size.z);
		}
	}
	public void Main(){}
}
