/*
 * Fills the static settings; Init must run before SHOPITEMINFO.Read and CL_SEEDUPINFO.Read, which
 * cast Read_Type to TxtReader.ReaderType.
 */
using UnityEngine;

public class MyGameSetting
{
	public static string ver;
	public static int Read_Type;
	public static int OfferWall_Type;
	public static bool bIap;
	public static string[] iapName;

	public static void Init()
	{
		ver = "2.1";
		Read_Type = (int)TxtReader.ReaderType.Resources;
		OfferWall_Type = 1;
		bIap = true;
		iapName = new string[] { "Coin01", "Coin02", "Coin03", "Coin04", "Coin05" };
	}
}
