using UnityEngine;

// A timer of `block` seconds on Time.time (or a clock the caller passes): NoStart until Start, Run, End once, then NoLoop unless looping.
[System.Serializable]
public class MYTIME
{
	public float block;
	public bool bStart;
	private float time_start;
	private float time_pause = -1f;
	private bool bEnd;

	public virtual void Set_Block(float value) { block = value; }
	public virtual void Start() { Start(Time.time); }
	public virtual void Start(float now)
	{
		time_start = now;
		time_pause = -1f;
		bStart = true;
		bEnd = false;
	}
	public virtual MyTimeState CheckEnd() { return CheckEnd(false); }
	public virtual MyTimeState CheckEnd(bool loop) { return CheckEnd(loop, Time.time); }
	public virtual MyTimeState CheckEnd(bool loop, float now)
	{
		if (!bStart) return MyTimeState.NoStart;
		if (bEnd) return MyTimeState.NoLoop;
		// While paused, time stands still at the moment of the pause.
		if (time_pause >= 0f) now = time_pause;
		if (now - time_start < block) return MyTimeState.Run;
		// Looping moves the start on by exactly one block, not to now, so the period does not
		// drift. With block 2, start 0, checked at 5: start becomes 2, and a check at 5 answers
		// End again.
		if (loop) time_start += block; else bEnd = true;
		return MyTimeState.End;
	}
	/// <summary>
	/// A second Pause keeps the first pause time.
	/// </summary>
	public virtual void Pause(float now) { if (time_pause < 0f) time_pause = now; }
	public virtual void Continue()
	{
		if (time_pause < 0f) return;
		// The start moves later by the paused span on Time.time. Paused at 10 and continued at 13,
		// the start moves 3 later.
		time_start += Time.time - time_pause;
		time_pause = -1f;
	}
	// the running block ends now: the next CheckEnd answers End
	public virtual void GoEnd()
	{
		time_start = Time.time - block;
		time_pause = -1f;
	}
	// the part of the block still to run, 1 at the start and 0 at the end
	public virtual float Get_TimeScale(float now)
	{
		if (time_pause >= 0f) now = time_pause;
		return block <= 0f ? 0f : Mathf.Clamp01(1f - (now - time_start) / block);
	}
}
