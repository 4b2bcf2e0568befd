/*
 * Eases the scene's ambient light toward a target colour, one channel at a time, and plays a sound
 * once all three channels arrive. Init sets the target and enables the component. Update damps
 * each channel with Mathf.SmoothDamp, marks a channel done within 0.01, and then turns itself off.
 */
using UnityEngine;

[System.Serializable]
public class LightChange : MonoBehaviour
{
	public float change_time = 5;
	public Color dest_color = new Color(1, 1, 1);
	public Color now_color = new Color(1, 1, 1);
	private Vector3 velocity = new Vector3();
	
	private bool[] bend = new bool[3];		//為true時結束
	
	private string endsound;		//結束時的聲音
	private MyAudio myaudio;
	
	public virtual void Update()
	{
		if(Time.timeScale == 0) return;
		
		// change_time serves as the SmoothDamp smooth time. It shrinks every frame, so the
		// approach speeds up, and it is reset to 5 when done.
		change_time -= Time.deltaTime;
		
		if(!bend[0])
		{
			now_color.r = Mathf.SmoothDamp(now_color.r, dest_color.r, ref velocity.x, change_time);
			if(Mathf.Abs(now_color.r - dest_color.r) < 0.01f) bend[0] = true;
		}
		
		if(!bend[1])
		{
			now_color.g = Mathf.SmoothDamp(now_color.g, dest_color.g, ref velocity.y, change_time);
			if(Mathf.Abs(now_color.g - dest_color.g) < 0.01f) bend[1] = true;
		}
		
		if(!bend[2])
		{
			now_color.b = Mathf.SmoothDamp(now_color.b, dest_color.b, ref velocity.z, change_time);
			if(Mathf.Abs(now_color.b - dest_color.b) < 0.01f) bend[2] = true;
		}
		
		
		RenderSettings.ambientLight = now_color;
		if(bend[0] && bend[1] && bend[2])
		{
			// The sound plays only when a non-empty endsound was passed to Init.
			if(endsound.Length > 0) myaudio.Play( SoundPlay.Self.Get_Sound(endsound) );
			change_time = 5;
			enabled = false;
		}
	}
	
	public virtual void Init(Color dest_color, string endsound)
	{
		// The audio source is created once and reused on later Init calls.
		if(myaudio == null) myaudio = SoundManager.CreateAudio(true, false, SoundManager.vol_sound, "Sound#LightChange");
		
		this.dest_color = dest_color;
		// Clearing the done flags makes all three channels ease again toward the new colour.
		for(int i=0; i<3; ++i) bend[i] = false;
		this.endsound = endsound;
		enabled = true;
	}
}
