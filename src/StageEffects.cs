using System.Collections.Generic;
using UnityEngine;

// Once enabled: waits DestroyStartTime, then its fade of DestroyTime, then destroys its object (nothing is drawn here to fade).
[System.Serializable]
public class TransparentToDelete : MonoBehaviour
{
	public float DestroyTime = 1f;
	public float DestroyStartTime;
	private MYTIME mytime = new MYTIME();

	public virtual void Update()
	{
		// The block is set every frame, so inspector changes still apply. The first Update only
		// starts the timer. With 0.5 + 1 the object goes after 1.5 s.
		mytime.Set_Block(DestroyStartTime + DestroyTime);
		MyTimeState state = mytime.CheckEnd(false);
		if (state == MyTimeState.NoStart) mytime.Start();
		else if (state == MyTimeState.End) Destroy(gameObject);
	}
}

// Turns its object RotateY degrees about y every RotateTime seconds.
[System.Serializable]
public class RotateObj : MonoBehaviour
{
	public float RotateTime;
	public float RotateY;
	private float timer;

	public virtual void Update()
	{
		// timer starts at 0, so the first turn comes once Time.time reaches RotateTime. Turns are
		// steps, not smooth, and RotateTime 0 turns every frame.
		if (Time.time - timer < RotateTime) return;
		transform.Rotate(new Vector3(0f, RotateY, 0f));
		timer = Time.time;
	}
}

// Keeps its object turned the way the game camera faces.
[System.Serializable]
public class LookAtCameraPlus : MonoBehaviour
{
	/// <summary>
	/// LateUpdate runs after every Update, so camera moves made in Update are already in place.
	/// </summary>
	public virtual void LateUpdate() { transform.forward = Global.TheCamera.transform.forward; }
}

// While its object is off the camera's view, shows the icon at the screen edge nearest it, shift pixels in.
[System.Serializable]
public class CheckOutCamera : MonoBehaviour
{
	public Camera cam;
	public GM2GUITouchAI icon;
	public float shift;

	public virtual void Init(Camera cam, GM2GUITouchAI icon, float shift)
	{
		this.cam = cam;
		this.icon = icon;
		this.shift = shift;
	}
	public virtual void Update()
	{
		// This check is true while the object is inside the view, so the icon is hidden then.
		if (Utility.CheckPositionOutOfCamera(transform.position, cam))
		{
			icon.SetVisible(false);
			return;
		}
		Vector2 pos = Utility.WorldPosToScreenPos(transform.position, cam, MyDevice.Gui_Rate);
		// Example: width 40 and shift 10 clamp x to the range 30 to sScreenWidth - 30.
		float w = icon.GetWidth() / 2 + shift, h = icon.GetHeight() / 2 + shift;
		icon.SetPos(Mathf.Clamp(pos.x, w, GUIManager.sScreenWidth - w), Mathf.Clamp(pos.y, h, GUIManager.sScreenHeight - h));
		icon.SetVisible(true);
	}
	/// <summary>
	/// The bool check on icon covers an icon already destroyed during teardown.
	/// </summary>
	public virtual void OnDisable() { if (icon) icon.SetVisible(false); }
}

// Shakes its camera's field of view about valueorg: amplitude dying out by timeconst a second, shocktimepersec swings a second.
[System.Serializable]
public class CameraShock : MonoBehaviour
{
	private float amplitude, timeconst, valueorg, time_start;
	private int shocktimepersec;

	/// <summary>
	/// Update runs only after CameraShockEnable.
	/// </summary>
	public virtual void Awake() { enabled = false; }
	public virtual void CameraShockEnable(float amplitude, float timeconst, float valueorg, int shocktimepersec)
	{
		this.amplitude = amplitude;
		this.timeconst = timeconst;
		this.valueorg = valueorg;
		this.shocktimepersec = shocktimepersec;
		time_start = Time.time;
		enabled = true;
	}
	public virtual void Update()
	{
		float t = Time.time - time_start;
		// Example: amplitude 10 and timeconst 2 give 1.35 after 1 s, and the shake stops after
		// about 3.45 s. If timeconst is 0 or less, it never ends.
		float a = amplitude * System.MathF.Exp(-timeconst * t);
		// Resets to exactly valueorg so no sine remainder is left.
		if (a < 0.01f)
		{
			camera.fieldOfView = valueorg;
			enabled = false;
			return;
		}
		camera.fieldOfView = valueorg + a * System.MathF.Sin(2f * System.MathF.PI * shocktimepersec * t);
	}
}

// Sends count sprites out evenly around a circle, each falling along its parabola.
[System.Serializable]
public class StarParabola
{
	private int count;
	private int index;

	public virtual void Init(int count)
	{
		this.count = count;
		index = 0;
	}
	public virtual void Set(GM2GUITouchAI sprite, float time_exist, int speed)
	{
		// Needs Init with count > 0. With count 4 the angles are 0, 90, 180 and 270 degrees; later
		// calls go round again.
		float angle = 2f * System.MathF.PI * index++ / count;
		Vector2 v = new Vector2(System.MathF.Cos(angle), System.MathF.Sin(angle)) * speed;
		GUIMoveParabola move = new GUIMoveParabola();
		move.Init(sprite.GetPos(), v, v, time_exist);
		sprite.Set_Move(move);
	}
}

// On a hurt effect: each InitParticle throws one particle up from a point; it falls until it reaches the ground.
[System.Serializable]
public class ParabolaParticleControl : MonoBehaviour
{
	public float speed = 5f;
	public float gravity = 20f;
	public List<Vector3> list_pos = new List<Vector3>();
	public List<Vector3> list_speed = new List<Vector3>();

	public virtual void InitParticle(Vector3 pos_start)
	{
		list_pos.Add(pos_start);
		// The upward start is 2 * speed = 10, so with gravity 20 a particle peaks after 0.5 s.
		list_speed.Add(new Vector3(Random.Range(-1f, 1f), 2f, Random.Range(-1f, 1f)) * speed);
	}
	public virtual void PlaySound() { if (audio) audio.Play(); }
	public virtual void Update()
	{
		// Runs backwards so RemoveAt does not skip entries. Both lists stay index-aligned.
		for (int i = list_pos.Count - 1; i >= 0; i--)
		{
			list_speed[i] += new Vector3(0f, -gravity * Time.deltaTime, 0f);
			list_pos[i] += list_speed[i] * Time.deltaTime;
			if (list_pos[i].y >= 0f) continue;
			list_pos.RemoveAt(i);
			list_speed.RemoveAt(i);
		}
	}
}

public class MemoryCheck
{
	/// <summary>
	/// Counts managed heap only, without forcing a collection, and truncates to whole KB.
	/// </summary>
	public static void Init() { Debug.Log("Memory in use: " + System.GC.GetTotalMemory(false) / 1024 + " KB"); }
}
