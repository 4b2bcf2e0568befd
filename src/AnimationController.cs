/*
 * Lets the user play clips on animationObject from the keyboard and walk it around by holding the
 * left mouse button. Update gives the digit keys 0 to 9 priority; each plays the clip named
 * animationPreName plus that digit at its own speed. Only while none of those ten clips is playing
 * does the mouse steer the object or fall back to idle. All playback goes through PlayAnimation,
 * which finds the named state, sets its speed and plays or cross-fades it. OnGUI draws a toggle
 * that shows or hides a usage text describing these controls.
 */
using UnityEngine;

[System.Serializable]
public class AnimationController : MonoBehaviour {
	public Animation animationObject;
	public bool showTips;
	public bool crossFade = true;
	public float moveSpeed = 1;
	public string walkAnimationName = "walk";
	public string idleAnimationName = "idle";
	public string animationPreName = "anime";
	public float walkAnimeSpeed = 1;
	public float idleAnimeSpeed = 1;
	public float animeSpeed0 = 1;
	public float animeSpeed1 = 1;
	public float animeSpeed2 = 1;
	public float animeSpeed3 = 1;
	public float animeSpeed4 = 1;
	public float animeSpeed5 = 1;
	public float animeSpeed6 = 1;
	public float animeSpeed7 = 1;
	public float animeSpeed8 = 1;
	public float animeSpeed9 = 1;
	private string[] alphaAnimationNames;
    
    public void OnGUI () {
    	if (showTips)
      		GUILayout.TextField("[簡要說明]" +
      				"\n1. 使用拖拉方式設定要查看的物體" +
      				"\n   或從參數設定右方的小圈圈來選擇物體" +
      				"\n2. Cross Fade: 勾選是否淡入/淡出動畫" +
      				"\n3. Move Speed: 調整移動速度" +
      				"\n4. Walk Animation Name: 設定 walk 動畫名稱" +
      				"\n5. Idle Animation Name: 設定 idle 動畫名稱" +
      				"\n6. Animation Pre-Name: 設定 0 ~ 9 動畫前置名稱" +
      				"\n7. Walk Animation Speed: 設定 walk 動畫速度" +
      				"\n8. Idle Animation Speed: 設定 idle 動畫速度" +
      				"\n9. Anime Speed 0 ~ 9: 設定 0 ~ 9 動畫速度" +
      				"\n\n*以下須點擊 (Focus) Game 視窗後才能控制*" +
      				"\n1. 使用滑鼠左鍵方式移動物體與" +
      				"\n   播放 walk 動畫, 停止時播放 idle 動畫" +
      				"\n2. 使用鍵盤 0 ~ 9 (非數字鍵) 播放 anime0" +
      				"\n   ~ anime9 動畫" +
      				"\nps. 同時間只播放一個動畫"
      				, GUILayout.MaxWidth(300));
      	
	    GUILayout.BeginHorizontal();
	    	showTips = GUILayout.Toggle(showTips, "(tips)", GUILayout.MaxWidth(50));
	    GUILayout.EndHorizontal();
	}
	
    /// <summary>
    /// Checks the prefixed names from digit 0 to 9 in turn and stops at the first one playing; with
    /// the default prefix these are anime0 through anime9.
    /// </summary>
    public bool PlayingAlphaAnimation() {
		bool playing = animationObject.IsPlaying( animationPreName + "0" );
		if ( !playing ) {
			playing = animationObject.IsPlaying( animationPreName + "1" );
		}
		if ( !playing ) {
			playing = animationObject.IsPlaying( animationPreName + "2" );
		}
		if ( !playing ) {
			playing = animationObject.IsPlaying( animationPreName + "3" );
		}
		if ( !playing ) {
			playing = animationObject.IsPlaying( animationPreName + "4" );
		}
		if ( !playing ) {
			playing = animationObject.IsPlaying( animationPreName + "5" );
		}
		if ( !playing ) {
			playing = animationObject.IsPlaying( animationPreName + "6" );
		}
		if ( !playing ) {
			playing = animationObject.IsPlaying( animationPreName + "7" );
		}
		if ( !playing ) {
			playing = animationObject.IsPlaying( animationPreName + "8" );
		}
		if ( !playing ) {
			playing = animationObject.IsPlaying( animationPreName + "9" );
		}
		return playing;
	}
	
	public void Update () {
		if (null == animationObject) {
			return;
		}

		// Only one key is handled per frame; if two digits go down together, the lower digit wins.
		if (Input.GetKeyDown( KeyCode.Alpha0 )) {
			PlayAnimation( animationPreName + "0", animeSpeed0 );
		} else if (Input.GetKeyDown( KeyCode.Alpha1 )) {
			PlayAnimation( animationPreName + "1", animeSpeed1 );
		} else if (Input.GetKeyDown( KeyCode.Alpha2 )) {
			PlayAnimation( animationPreName + "2", animeSpeed2 );
		} else if (Input.GetKeyDown( KeyCode.Alpha3 )) {
			PlayAnimation( animationPreName + "3", animeSpeed3 );
		} else if (Input.GetKeyDown( KeyCode.Alpha4 )) {
			PlayAnimation( animationPreName + "4", animeSpeed4 );
		} else if (Input.GetKeyDown( KeyCode.Alpha5 )) {
			PlayAnimation( animationPreName + "5", animeSpeed5 );
		} else if (Input.GetKeyDown( KeyCode.Alpha6 )) {
			PlayAnimation( animationPreName + "6", animeSpeed6 );
		} else if (Input.GetKeyDown( KeyCode.Alpha7 )) {
			PlayAnimation( animationPreName + "7", animeSpeed7 );
		} else if (Input.GetKeyDown( KeyCode.Alpha8 )) {
			PlayAnimation( animationPreName + "8", animeSpeed8 );
		} else if (Input.GetKeyDown( KeyCode.Alpha9 )) {
			PlayAnimation( animationPreName + "9", animeSpeed9 );
		} else {
			// While a digit clip is playing, walking and idle are skipped, so the idle call cannot
			// cut the digit clip off.
			if (!PlayingAlphaAnimation()) {
				// pan
				if (Input.GetMouseButton(0)) {
					// camera is the Camera on this same GameObject.
					Ray ray = camera.ScreenPointToRay(Input.mousePosition);
					// Intersects the mouse ray with the horizontal plane at the object's height.
					// With the ray starting at y 10, direction y -0.5 and the object at y 0, the
					// factor is (10 - 0) / -0.5 = -20, so the point is origin + 20 * direction,
					// whose y is 0.
					Vector3 targetPos = ray.origin - (ray.origin.y - animationObject.transform.position.y)/ray.direction.y*ray.direction;
					animationObject.transform.LookAt( targetPos );
					Vector3 dest = targetPos - animationObject.transform.position;
					// Get the distance to the desired position
					if (dest.sqrMagnitude > 1) {
						// dest has no vertical part because the target lies at the object's own
						// height, so the object moves flat at moveSpeed units per second.
						animationObject.transform.Translate(dest.normalized * moveSpeed * Time.deltaTime, Space.World);
						PlayAnimation(walkAnimationName, walkAnimeSpeed);
					} else {
						PlayAnimation(idleAnimationName, idleAnimeSpeed);
					}
				} else {
					PlayAnimation(idleAnimationName, idleAnimeSpeed);
				}
			}
		}
	}
	
	public void PlayAnimation( string animationName, float animationSpeed) {
		// Returning when the clip already plays lets Update call this every frame without
		// restarting the walk or idle clip each time.
		if (animationObject.IsPlaying(animationName)) {
			return;
		}
		
		// Speed is set on the matching state before playback starts; if no state has this name,
		// the loop ends and a warning is logged.
		foreach(AnimationState state in animationObject) {
			if(state.name == animationName) {
				state.speed = animationSpeed;

				if(crossFade) {
					animationObject.CrossFade(state.name);
				} else {
					animationObject.Play(state.name);
				}
				return;
			}
		}
		Debug.LogWarning("* can't find animation name: " + animationName);
	}
}
