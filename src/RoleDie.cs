/*
 * Holds a static Hashtable shared by all instances and excluded from serialization.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RoleDie : MonoBehaviour {
	
	//方式
	[System.NonSerialized]
	public static Hashtable ht_meat=new Hashtable();
}
