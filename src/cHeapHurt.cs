/*
 * Plain pair of integers, area and heap, with no behaviour of its own.
 */
using UnityEngine;

public class cHeapHurt {
	
	public int area;
	public int heap;
	
}
