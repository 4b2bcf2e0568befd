/*
 * Keeps up to FogMaxInStage fog objects drifting across the stage while enabled. Update spawns one
 * fog per frame until that count is reached and culls at most one fog per frame that has passed x
 * = ±18. Once disabled, no new fog is spawned, and the manager deactivates itself after the last
 * one drifts out.
 */
using UnityEngine;

[System.Serializable]
public class FogManager : MonoBehaviour {
	public int FogMaxInStage = 5;
	public float FogSizeMax = 15;
	public float FogSizeMin = 8;
	public float FogSpeedMax = 2;
	public float FogSpeedMin = 1;
	public GameObject FogObject;
	
	private UnityScript.Lang.Array fogarray;
	private bool bEnable=false;
	
	public void Start () {
		fogarray = new UnityScript.Lang.Array();
	}
	
	public void AddFog(){
		FogAction fogscript=null;
		Vector3 pos;
		int dir;
		// Random.Range with ints excludes 100, so odd values start the fog on the left edge moving
		// right and even values start it on the right edge moving left. Both spawn bands lie
		// inside the ±18 cull line.
		if (Random.Range(0,100)%2 != 0){
			pos = new Vector3( Random.Range(-17.0f, -16.0f), 3, Random.Range(-13f, 13f));
			dir = 1;
		}else{
			pos = new Vector3( Random.Range(16.0f, 17.0f), 3, Random.Range(-13f, 13f));
			dir = 0;
		}		
		GameObject fog=(GameObject)Instantiate( FogObject, pos, Quaternion.identity );
		fogarray.Push(fog);
		fogscript = fog.GetComponent<FogAction>();
		fogscript.Init(Random.Range(FogSpeedMin, FogSpeedMax), Random.Range(FogSizeMin, FogSizeMax), dir);
	}
	
	public void RemoveAllFog(){
		int i = 0;
		GameObject fog=null;
		// Walking backward keeps RemoveAt from shifting entries not yet visited.
		for (i=fogarray.length-1;i>=0;i--){
			fog = (GameObject)fogarray[i];
			fogarray.RemoveAt(i);
			Destroy(fog);
		}
	}
	
	public void SetEnable(bool enable){
		bEnable = enable;
		if (bEnable)
			this.gameObject.SetActiveRecursively(true);
	}

	public void Update () {
		if (bEnable) {
			if (fogarray.length < FogMaxInStage){
				AddFog();
			}
		} else {
			if (fogarray.length <= 0){
				this.gameObject.SetActiveRecursively(false);
			}
		}
		int i = 0;
		GameObject fogObj=null;
		for (i=0;i<fogarray.length;i++){
			fogObj=(GameObject)fogarray[i];
			if (fogObj.transform.position.x >= 18 ||
				fogObj.transform.position.x <= -18){
				fogarray.RemoveAt(i);
				Destroy(fogObj);
				break;
			}
		}
	}
}
