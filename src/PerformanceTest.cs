/*
 * Debug screen for watching frame rate, targeting 60 fps, while two OnGUI buttons add or remove
 * instances of createobj.
 */
using UnityEngine;
using UnityScript.Lang;

public class PerformanceTest : MonoBehaviour {

	public GameObject createobj;
	
	// Use this for initialization
	void Start () {
	
		float fps=60;
		Application.targetFrameRate = (int)fps;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	Array list_obj=new Array();
	
	void OnGUI()
	{
		GUILayout.Label("Count: "+list_obj.Count);	
		GUILayout.Space(10);
		if(GUILayout.Button("Create", GUILayout.Width(150), GUILayout.Height(100)))
		{
			// Spawns each instance at y 0, with a random x from -5 to 5 and a random z from -4.5
			// to 7.5.
			list_obj.Add(Instantiate(createobj,new Vector3(Random.Range(-5f,5f),0,Random.Range(-4.5f,7.5f)),Quaternion.identity) as GameObject);	
		}
		
		GUILayout.Space(10);
		if(GUILayout.Button("Del", GUILayout.Width(150), GUILayout.Height(100)))
		{
			if(list_obj.Count>0)
			{
				// Removes the oldest instance first, and does nothing when the list is empty.
				Destroy(list_obj[0] as GameObject);
				list_obj.RemoveAt(0);
			}
		}
	}
}
