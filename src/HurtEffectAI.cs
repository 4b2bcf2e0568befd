/*
 * Shows a hit effect that slides along local z from its starting depth until it passes end_z, then
 * hides itself; other code reaches it through the static self and calls Open.
 */
using UnityEngine;

[AddComponentMenu("Effect/HurtEffectAI")]
public class HurtEffectAI : MonoBehaviour
{
	static public HurtEffectAI self;
	public float speed = 0.1f;
	public float end_z = 1.5f;
	private float org_z ;

	public void Awake()
	{
		self = this;
		org_z = transform.localPosition.z ;
		
		gameObject.SetActiveRecursively(false);	
	}

	public void Open()
	{
		Vector3 position = transform.localPosition;
		position.z = org_z ;
		transform.localPosition = position;
		gameObject.SetActiveRecursively(true);	
	}
	
	public void Update()
	{
		Vector3 position = transform.localPosition;
		// With speed 0.1 per second, a start at z 2.0 and end_z 1.5 it hides after about 5
		// seconds; Update runs only while the object is active.
		position.z -= speed*Time.deltaTime ;
		transform.localPosition = position;
		if ( transform.localPosition.z < end_z )
			gameObject.SetActiveRecursively(false);	
	}
	
}
