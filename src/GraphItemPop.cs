/*
 * Loads grid formations from text files and builds a cGraphPop from one picked at random, filling
 * each '1' cell with a pooled object.
 */
using System.Collections.Generic;

[System.Serializable]
public class GraphItemPop : UnityEngine.MonoBehaviour
{
	public GraphItemPop()
	{
	}
	/// <summary>
	/// The file holds blocks, each a row count followed by that many rows, ended by an empty line
	/// or the end of the file. Each block becomes one string with '#' after every row, so
	/// "2","101","010" give "101#010#".
	/// </summary>
	public static List<string> Read(string path_graph)
	{
		var list = new List<string>();
		string[] rows = TxtReader.Read("GameText/", path_graph, (TxtReader.ReaderType)MyGameSetting.Read_Type);
		int line = 0;
		while (line < rows.Length)
		{
			if (rows[line].Length <= 0)
			{
				break;
			}
			int rowCount = System.Convert.ToInt32(rows[line]);
			string graph = string.Empty;
			int first = line + 1;
			for (int i = first; i < first + rowCount; i += 1)
			{
				graph = graph + rows[i] + "#";
			}
			list.Add(graph);
			line = first + rowCount;
		}
		return list;
	}
	// a formation of pooled objects laid out as one of the graphs of GameText/common/GoldPop (a '1' is an object), kept inside the bounds
	public static cGraphPop Pop(string name, List<string> list_graph, UnityEngine.Vector3 pos, float bound_x, float bound_z, PoolInfo pool)
	{
		// An empty list is filled in place, so the caller's list keeps the graphs for later calls.
		if (list_graph.Count == 0) list_graph.AddRange(Read("common/GoldPop"));
		string[] rows = list_graph[UnityEngine.Random.Range(0, list_graph.Count)].Split('#');
		var graph = (cGraphPop)new UnityEngine.GameObject(name).AddComponent(typeof(cGraphPop));
		// Splitting leaves an empty last part, so "101#010#" gives three parts: width 3-1 = 2 and
		// height 3-2 = 1, the offsets of the grid's last column and row.
		graph.Init(pos, rows[0].Length - 1, rows.Length - 2);
		graph.Adjust(bound_x, bound_z);
		for (int row = 0; row < rows.Length - 1; row++)
			for (int col = 0; col < rows[row].Length; col++)
				if (rows[row][col] == '1') graph.Set_Child(row, col, pool.Get().transform);
		return graph;
	}
	public virtual void Main()
	{
	}
}
