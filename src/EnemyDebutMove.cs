/*
 * Sends an object on a curved hop to a random nearby ground point through an added
 * BulletMove_Curve, and passes the callback on for when the move ends.
 */
using UnityEngine;

[System.Serializable]
public class EnemyDebutMove : MonoBehaviour {
	public EM_ENEMYDUBETMOVETYPE	type = EM_ENEMYDUBETMOVETYPE.curve;
	public float height = 5;
	public float min_move = 1.5f;
	public float max_move = 3f;
	public float min_speed = 3f;
	public float max_speed = 5f;
	// Use this for initialization
	public void Start () {

	}
	
	// Update is called once per frame
	public void Update () {

	}
	public void Awake(){
		
	}
	CompilerGenerated.DebutMoveEndCall end_call;
	public void Init(GameObject move_obj,CompilerGenerated.DebutMoveEndCall end_call){
		switch(type){
		case	EM_ENEMYDUBETMOVETYPE.curve:
			BulletMove_Curve bc = move_obj.AddComponent(typeof(BulletMove_Curve)) as BulletMove_Curve;
			var	euler = move_obj.transform.eulerAngles;
			// The random yaw only aims forward; the saved angles are restored afterwards, so the
			// object's facing is unchanged.
			move_obj.transform.eulerAngles = new Vector3(0,Random.Range(0,360),0);
			Vector3 ep = move_obj.transform.position + move_obj.transform.forward * Random.Range(min_move,max_move);
			// Flattened to the ground: start (2,1,0), facing +x, distance 2 gives (4,0,0).
			ep.y = 0;

			bc.Init(move_obj.transform.position, ep
			       ,Random.Range(min_speed,max_speed), height);
			move_obj.transform.eulerAngles = euler;
			bc.Set_EndCall(new System.Action(end_call));
			break;
		}
	}
	public void	Main(){}
}
