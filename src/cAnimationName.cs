/*
 * Holds animation clip names, defaulting to wait, move, run, atk01 and die.
 */
using UnityEngine;

public class cAnimationName {
	
	public string wait,move,run,atk,die;

	public cAnimationName()
	{
		wait="wait";
		move="move";
		run="run";
		atk="atk01";
		die="die";
	}
}
