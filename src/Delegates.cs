// Delegate types the decompiled code names: UnityScript's generated callable types and the game's own.
public class CompilerGenerated
{
	public delegate void c();
	public delegate void f(int area, float value, int effect_die_type, string effect_die, UnityEngine.Transform hitter);
	public delegate void j(int value, float rate);
	public delegate void k(int behavior);
	public delegate void l(int index, string clip_name);
}

public class MyDele
{
	public delegate void m(EM_SKILL_BEHAVIOR behavior);
}

public class MyDelegateType
{
	public delegate void EventTypeNullArgs();
}
