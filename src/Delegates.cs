// Callback types: UnityScript's generated callable types and the game's own.
public class CompilerGenerated
{
	/// <summary>
	/// Because these types are nested in classes, callers name them through the class, e.g.
	/// CompilerGenerated.ProcessHpCall or MyDele.BehaviorEndCall.
	/// </summary>
	public delegate void DebutMoveEndCall();
	public delegate void ProcessHpCall(int area, float value, int effect_die_type, string effect_die, UnityEngine.Transform hitter);
	public delegate void ProcessMpCall(int value, float rate);
	public delegate void RoleBehaviorCall(int behavior);
	public delegate void AnimationEndCall(int index, string clip_name);
}

public class MyDele
{
	public delegate void BehaviorEndCall(EM_SKILL_BEHAVIOR behavior);
}

public class MyDelegateType
{
	/// <summary>
	/// EventTypeNullArgs fits any method with no parameters and no result.
	/// </summary>
	public delegate void EventTypeNullArgs();
}
