/*
 * Plays a sprite-sheet animation by moving the mesh UVs one cell at a time across a grid that is
 * ImageUnitX cells wide. Frames run ImageNum steps from FirstImageIndex. Awake and OnEnable shift
 * the UVs to the first frame. Update then adds a relative offset to the current UVs at each
 * AnimationTime interval: one cell right, a wrap back to column 0 plus one row down, or a jump
 * back to the first frame after the last one.
 */
using UnityEngine;

[System.Serializable]
public class UVAnimation : MonoBehaviour
{
	public int ImageUnitX=4;
	public float AnimationTime = 0.03f;
	public float AnimationOffsetX = 0.25f;
	public float AnimationOffsetY = 0.125f;
	
	public int FirstImageIndex=0;
	
	public int ImageNum = 8;
	
	/// <summary>
	/// Frame numbers in the grid: FirstImageIndex, FirstImageIndex+1, and so on. The column is the
	/// index % ImageUnitX and the row is the index / ImageUnitX.
	/// </summary>
	int[] AnimationIndexs;
	
	float TimeCount = 0;	
	Mesh mesh;
	
	Vector2[] uvs;
	/// <summary>
	/// Holds the UVs as read before Awake applies its first offset, so OnEnable can rebuild from an
	/// unshifted base.
	/// </summary>
	Vector2[] uvsOrg;
	
	int CurIndex = 0;
	
	/// <summary>
	/// Counts how many rows down the UVs have moved, so the return to the first frame can undo that
	/// vertical shift.
	/// </summary>
	float OffsetYCount = 0;
	
	/// <summary>
	/// Column of the frame about to be shown. When it reaches ImageUnitX, the next step wraps back
	/// to column 0.
	/// </summary>
	int CurXuvIndex = 0;
	int CurYuvIndex = 0;
	
	bool bPlayFinish = false;
	
	public  void Awake (){
		TimeCount = Time.time;
		mesh = ((MeshFilter)(GetComponent(typeof(MeshFilter)))).mesh;	

		uvs = new Vector2[mesh.uv.Length];
		uvsOrg = mesh.uv;
		
		AnimationIndexs = new int[ImageNum];
		for(int i=0;i<AnimationIndexs.Length;i++)
			AnimationIndexs[i]=FirstImageIndex+i;
		
		CurXuvIndex = AnimationIndexs[0]%ImageUnitX;
		CurYuvIndex = AnimationIndexs[0]/ImageUnitX;
		float OffsetX = AnimationOffsetX*(AnimationIndexs[0]%ImageUnitX);		
		float OffsetY = AnimationOffsetY*(AnimationIndexs[0]/ImageUnitX);	
		for(int i=0;i<uvs.Length;i++)
		{
			uvs[i] = mesh.uv[i];
			uvs[i].x += OffsetX;
			uvs[i].y -= OffsetY;
		}
			
		mesh.uv = uvs;
		
		CurIndex++;
		CurXuvIndex++;
	}
	
	public  void Start (){		
	}
	
	public  void Update (){
		if(Time.time - TimeCount >= AnimationTime)
		{
			// Offsets are added to mesh.uv as it stands, so each step is relative to the last.
			// Trace with ImageUnitX 4 and frames 0..7: frames 1 to 3 add +0.25 in x. Frame 4
			// starts row 1, so it adds -0.75 in x and -0.125 in y. After frame 7, the finish step
			// adds 0.25*(0-3) = -0.75 in x and 0.125*1 in y to return to frame 0.
			int row = AnimationIndexs[CurIndex]/ImageUnitX;
			bool bRow = false;
			if(row > CurYuvIndex)
			{
				CurYuvIndex = row;				
				OffsetYCount += 1;
				bRow = true;
			}
			
			float xAdd = 0;
			if(CurXuvIndex>=ImageUnitX)
				xAdd = -AnimationOffsetX*(ImageUnitX-1);
			else 
				xAdd = AnimationOffsetX;
			
			float yAdd;
			if(bPlayFinish==true)	
			{
				xAdd = AnimationOffsetX*(AnimationIndexs[0]%ImageUnitX-AnimationIndexs[AnimationIndexs.Length-1]%ImageUnitX);				
				yAdd = AnimationOffsetY*OffsetYCount;
			}
			else			
			if(bRow==true)				
				yAdd = -AnimationOffsetY;
			else
				yAdd =0;
			
			for(int i = 0;i<uvs.Length;i++)
			{
				uvs[i] = mesh.uv[i];
				uvs[i].x += xAdd;
				uvs[i].y += yAdd;
			}
			
			mesh.uv = uvs;
			
			TimeCount = Time.time;
			if(bPlayFinish==true)
			{
				OffsetYCount = 0;
				CurXuvIndex = AnimationIndexs[0]%ImageUnitX;
				CurYuvIndex = AnimationIndexs[0]/ImageUnitX;
				bPlayFinish=false;
			}
			else
			if(CurXuvIndex>=ImageUnitX)
				CurXuvIndex = 0;
						
			CurIndex++;
			// After the last frame the next tick plays the return step, and CurIndex restarts at 0
			// so the loop repeats.
			if(CurIndex >= AnimationIndexs.Length)
				bPlayFinish = true;
			if(bPlayFinish==true)
			{
				CurIndex = 0;
				CurXuvIndex = AnimationIndexs[0]%ImageUnitX;
			}
			else			
				CurXuvIndex++;
		}
	}
	
	public  void OnEnable (){	
		// Rebuilds from uvsOrg rather than from the current UVs, so enabling again always starts
		// cleanly at the first frame whatever frame was showing when disabled.
		CurXuvIndex = AnimationIndexs[0]%ImageUnitX;
		CurYuvIndex = AnimationIndexs[0]/ImageUnitX;
		float OffsetX = AnimationOffsetX*(AnimationIndexs[0]%ImageUnitX);		
		float OffsetY = AnimationOffsetY*(AnimationIndexs[0]/ImageUnitX);	
		for(int i=0;i<uvs.Length;i++)
		{
			uvs[i] = uvsOrg[i];
			uvs[i].x += OffsetX;
			uvs[i].y -= OffsetY;
		}
			
		mesh.uv = uvs;
		
		CurIndex = 1;
		CurXuvIndex++;
		OffsetYCount = 0;
		bPlayFinish = false;
		
		TimeCount = Time.time;
	}
}
