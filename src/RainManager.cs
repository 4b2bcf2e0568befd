/*
 * Recycles a fixed pool of 50 raindrops, relaunching one every RainTime seconds from one of 50
 * precomputed offsets around MainCamera.
 */
using UnityEngine;

[System.Serializable]
public class RainManager : MonoBehaviour {
	public float RainTime 		= 0.1f;
	public float Speed;
	public GameObject RainObject;
	public Transform MainCamera;
	private float timeCount;
	private bool bEnable;
	private Vector3[] RainPosArray;
	private int PosIndex;
	private GameObject[] RainObjArray;
	private int RainObjIndex;
	private Vector3 MainCameraPos;
	public void Start () {
		int i = 0;
		RainPosArray = new Vector3[50];
		for (i=0;i<RainPosArray.Length;i++){
			// Offsets span x ±5.4, height 6 to 8 and z -7 to 1.8; each drop adds the camera's x
			// and z to its offset.
			RainPosArray[i] = new Vector3(Random.Range(-5.4f, 5.4f),Random.Range(6.0f, 8.0f),Random.Range(-7.0f, 1.8f));
		}
		RainObjArray = new GameObject[50];
		for (i=0;i<RainObjArray.Length;i++){
			RainObjArray[i] = (GameObject)Instantiate(RainObject,new Vector3(0,-100,0),Quaternion.identity);
		}
		if (MainCamera == null)
			MainCamera = ManagerStage.self.MainCamera.transform;
	}
	
	public void SetEnable(bool enable){
		bEnable = enable;
		if (bEnable)		
			this.gameObject.SetActiveRecursively(true);
		else	
			this.gameObject.SetActiveRecursively(false);
	}
	
	public void AddRain(){
		RainAction rainscript=null;
		// Both indices advance before use, so the first drop launched uses slot 1 and slot 0 comes
		// last in each cycle of 50. With the default 0.1 s, each slot is reused about every 5
		// seconds.
		PosIndex++;
		if (PosIndex >= RainPosArray.Length)
			PosIndex = 0;
		RainObjIndex++;
		if (RainObjIndex >= RainObjArray.Length)
			RainObjIndex = 0;
		rainscript = RainObjArray[RainObjIndex].GetComponent<RainAction>();
		rainscript.Init(Speed, RainPosArray[PosIndex],MainCamera.position);
	}
		
	public void Update () {
		// At most one drop starts per frame, so a frame time longer than RainTime lowers the rate.
		if (Time.time - timeCount >= RainTime){
			AddRain();
			timeCount = Time.time;
		}
	}
}
