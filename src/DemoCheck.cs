/*
 * For a demo build (IsDemo), records the first-open date through SaveLoad and loads the
 * Scene_DemoExpired scene once more than DayToDemo whole days have passed. The object survives
 * scene loads, and the check runs again when the app resumes from a pause.
 */
using System;
using UnityEngine;

[Serializable]
public class DemoCheck : MonoBehaviour
{
	public bool IsDemo;
	public int DayToDemo;
	private DateTime DemoFirstOpen;
	private bool application_pause;

	private void CheckDemoTime()
	{
		var flag = !IsDemo;
		if (!flag)
		{
			var date = DateTime.Now;
			var flag2 = (date - DemoFirstOpen).Days > DayToDemo;
			if (flag2)
			{
				Application.LoadLevel("Scene_DemoExpired");
			}
		}
	}

	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	public virtual void Start()
	{
		var flag = !IsDemo;
		if (!flag)
		{
			var info0 = string.Empty;
			// Slot 99 holds the encoded year/month/day of first open. Slot 98 holds the same date
			// as plain text, and both are written together on the first run.
			var info = SaveLoad.LoadDataSTRING(-1, 99, info0);
			var info2 = string.Empty;
			var lastOpenDate = SaveLoad.LoadDataSTRING(-1, 98, info2);
			int year = default(int), month = default(int), day = default(int);
			var flag2 = info.Length > 0;
			if (flag2)
			{
				var words = info.Split('/');
				year = SaveLoad.DeCode(words[0]);
				month = SaveLoad.DeCode(words[1]);
				day = SaveLoad.DeCode(words[2]);
				DemoFirstOpen = new DateTime(year, month, day);
				var time = DemoFirstOpen.ToString("yyyy/MM/dd");
				// If the two saved copies disagree, the first-open date becomes year 1, so
				// CheckDemoTime finds far more than DayToDemo days and expires the demo.
				var flag3 = time != lastOpenDate;
				if (flag3)
				{
					DemoFirstOpen = new DateTime(1, 1, 1);
				}
				CheckDemoTime();
			}
			else
			{
				DemoFirstOpen = DateTime.Now;
				info += SaveLoad.EnCode(DemoFirstOpen.Year) + "/";
				info += SaveLoad.EnCode(DemoFirstOpen.Month) + "/";
				info += SaveLoad.EnCode(DemoFirstOpen.Day);
				SaveLoad.SaveDataSTRING(-1, 99, info);
				var date = DateTime.Now;
				SaveLoad.SaveDataSTRING(-1, 98, date.ToString("yyyy/MM/dd"));
			}
		}
	}

	public virtual void OnApplicationPause(bool pause)
	{
		if (application_pause)
		{
			CheckDemoTime();
		}
		application_pause = pause;
	}

	public virtual void Main()
	{
	}
}
