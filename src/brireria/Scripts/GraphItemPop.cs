using System.Collections.Generic;

[System.Serializable]
public class GraphItemPop : UnityEngine.MonoBehaviour
{
	public GraphItemPop()
	{
	}
	public static List<string> Read(string path_graph)
	{
		var list = new List<string>();
		string[] array = TxtReader.Read("GameText/", path_graph, (TxtReader.ReaderType)MyGameSetting.Read_Type);
		int line = 0;
		while (line < array.Length)
		{
			if (array[line].Length <= 0)
			{
				break;
			}
			int num = System.Convert.ToInt32(array[line]);
			string text = string.Empty;
			int num2 = line + 1;
			for (int i = num2; i < num2 + num; i += 1)
			{
				text = text + array[i] + "#";
			}
			list.Add(text);
			line = num2 + num;
		}
		return list;
	}
	public virtual void Main()
	{
	}
}
