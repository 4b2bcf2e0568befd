/*
 * Recycles SnowCount snowflakes, relaunching one every SnowTime seconds from SnowCount precomputed
 * offsets around MainCamera, with the pool and offsets chosen round-robin.
 */
using UnityEngine;

[System.Serializable]
public class SnowManager : MonoBehaviour {
	public float SnowTime 		= 0.1f;
	public float Speed;
	public GameObject SnowObject;
	public Transform MainCamera;
	public int SnowCount=50;	//數量
	private float timeCount;
	private bool bEnable;
	private Vector3[] SnowPosArray;
	private int PosIndex;
	private SnowAction[] SnowActionArray;
	private int SnowObjIndex;
	private Vector3 MainCameraPos;
	public void Start () {
		int i = 0;
		// SnowCount is read here to size both pools, so it must be set before Start.
		SnowPosArray = new Vector3[SnowCount];
		for (i=0;i<SnowCount;i++){
			SnowPosArray[i] = new Vector3(Random.Range(-5.4f, 5.4f),Random.Range(6.0f, 8.0f),Random.Range(-7.0f, 1.8f));
		}
		SnowActionArray = new SnowAction[SnowCount];
		for (i=0;i<SnowCount;i++){
			// Each flake's SnowAction component is cached, so AddSnow calls Init without a
			// GetComponent lookup each time.
			SnowActionArray[i] = ((GameObject)Instantiate(SnowObject,new Vector3(0,-100,0),Quaternion.identity)).GetComponent<SnowAction>();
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
	
	public void AddSnow(){
		// Both indices advance before use, so the first flake launched uses slot 1.
		PosIndex++;
		if (PosIndex >= SnowCount)
			PosIndex = 0;
		SnowObjIndex++;
		if (SnowObjIndex >= SnowCount)
			SnowObjIndex = 0;
		SnowActionArray[SnowObjIndex].Init(Speed, SnowPosArray[PosIndex],MainCamera.position);
	}
		
	public void Update () {
		if (Time.time - timeCount >= SnowTime){
			AddSnow();
			timeCount = Time.time;
		}
	}
}
