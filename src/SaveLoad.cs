/*
 * Reads and writes single values in PlayerPrefs, returning the given default when a key is absent.
 * EnCode and DeCode turn an int into an eight-digit hex string and back through an XOR with the
 * fixed key.
 */
using System.Globalization;
using UnityEngine;

// Numbered save slots over PlayerPrefs (key "<group>_<slot>", slots named by SAVEDATATAG), and the encoded copy a value is stored beside.
public class SaveLoad
{
	const int key = 0x2F3A5C71;

	public static void Init()
	{
	}

	static string Key(int group, int slot) { return group + "_" + slot; }

	public static int LoadDataINT(int group, int slot, int value) { return PlayerPrefs.GetInt(Key(group, slot), value); }
	public static float LoadDataFLOAT(int group, int slot, float value) { return PlayerPrefs.GetFloat(Key(group, slot), value); }
	public static string LoadDataSTRING(int group, int slot, string value) { return PlayerPrefs.GetString(Key(group, slot), value); }

	public static void SaveDataINT(int group, int slot, int value) { PlayerPrefs.SetInt(Key(group, slot), value); }
	public static void SaveDataFLOAT(int group, int slot, float value) { PlayerPrefs.SetFloat(Key(group, slot), value); }
	public static void SaveDataSTRING(int group, int slot, string value) { PlayerPrefs.SetString(Key(group, slot), value); }

	/// <summary>
	/// X8 writes the int's two's-complement bits, so negative results still give exactly eight hex
	/// digits.
	/// </summary>
	public static string EnCode(int value) { return (value ^ key).ToString("X8"); }
	/// <summary>
	/// XOR applied twice cancels, so DeCode(EnCode(v)) returns v; a string that is not hex makes
	/// int.Parse throw FormatException.
	/// </summary>
	public static int DeCode(string code) { return int.Parse(code, NumberStyles.HexNumber) ^ key; }
}
