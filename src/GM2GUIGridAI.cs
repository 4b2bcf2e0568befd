/*
 * Lays out a flat list of sprite items as pages of a rows-by-columns grid in GM2 GUI coordinates.
 * It converts between item indices, rows and columns, pages and touch positions. Init must run
 * first, since it builds the grid rectangle and the column and row center tables that every
 * positioning call reads. Page p starts at index p × rows × columns and fills row by row, and a
 * null entry marks an empty slot. Showing, hiding and placing items go through the IGridAnimation
 * when one is set; otherwise sprites are moved to cell centers and toggled directly.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GM2GUIGridAI
{
	//
	//default animation
	//
	[Serializable]
	public class DefaultAnimation : IGridAnimation
	{
		public float showItemAnimateTime = 0.12f;
		public float setItemAnimateTime = 0.07f;

		/// <summary>
		/// Places the sprite a quarter of an item height short of its cell center in y, then
		/// offsets it by that amount over showItemAnimateTime; for example, items 40 high start 10
		/// units off.
		/// </summary>
		public virtual void onShowItem(GM2GUIGridAI gridAI, GM2GUITouchAI spriteAI, int row, int col)
		{
			var center = new Vector2(gridAI.GetItemCenterXByColumn(col), gridAI.GetItemCenterYByRow(row));
			var rise = 0.25f * gridAI.GetItemRectHeight();
			spriteAI.SetPos(center.x, center.y - rise);
			spriteAI.SetPosOffset(0f, rise, showItemAnimateTime, false);
			spriteAI.SetVisible(true);
		}

		public virtual void onHideItem(GM2GUIGridAI gridAI, GM2GUITouchAI spriteAI, int row, int col)
		{
			spriteAI.SetVisible(false);
		}

		/// <summary>
		/// Unlike onShowItem, this offsets from the sprite's current Location to the cell center,
		/// so a moved or swapped item travels to its new cell.
		/// </summary>
		public virtual void onSetItem(GM2GUIGridAI gridAI, GM2GUITouchAI spriteAI, int row, int col)
		{
			var center = new Vector2(gridAI.GetItemCenterXByColumn(col), gridAI.GetItemCenterYByRow(row));
			var offset = center - spriteAI.GetGuiAI().Location;
			spriteAI.SetPosOffset(offset.x, offset.y, setItemAnimateTime, false);
			spriteAI.SetVisible(true);
		}
	}

	public interface IGridAnimation
	{
		void onShowItem(GM2GUIGridAI gridAI, GM2GUITouchAI spriteAI, int row, int col);

		void onHideItem(GM2GUIGridAI gridAI, GM2GUITouchAI spriteAI, int row, int col);

		void onSetItem(GM2GUIGridAI gridAI, GM2GUITouchAI spriteAI, int row, int col);
	}

	private IList mSpriteAIArray;
	private Rect mGM2GridRect;
	private Rect mGM2ItemRect;
	private float mHorizontalSpacing;
	private float mVerticalSpacing;
	private int mRows;
	private int mColumns;
	/// <summary>
	/// -1 until Init. ShowPage sets it only when showing, so Hide leaves it unchanged.
	/// </summary>
	private int mCurrentPage;
	private int mMaxPages;
	private int mItemCountsPerPage;
	private float[] mCenterXTable;
	private float[] mCenterYTable;
	private int mGM2ScreenHeight;
	private IGridAnimation mAnimation;

	public GM2GUIGridAI()
	{
		mGM2GridRect = new Rect(0f, 0f, 0f, 0f);
		mGM2ItemRect = new Rect(0f, 0f, 0f, 0f);
		mCurrentPage = -1;
		mGM2ScreenHeight = Screen.height;
		mAnimation = new DefaultAnimation();
	}

	public virtual void Init(IList spriteAIArray, Rect firstItemUnityRect, int rowsPerPage, int columnsPerPage)
	{
		Init(spriteAIArray, firstItemUnityRect, rowsPerPage, columnsPerPage, 0f, 0f);
	}

	public virtual void Init(IList spriteAIArray, Rect firstItemUnityRect, int rowsPerPage, int columnsPerPage, float horizontalSpacing, float verticalSpacing)
	{
		mSpriteAIArray = spriteAIArray;
		mRows = rowsPerPage;
		mColumns = columnsPerPage;
		mItemCountsPerPage = mRows * mColumns;
		// Example: 14 items in 2 rows × 3 columns give 6 per page and ceil(14 / 6) = 3 pages.
		// Since 3 × 6 = 18 ≠ 14, the mismatch is logged, but Init still continues.
		mMaxPages = (int)Mathf.Ceil(1f * mSpriteAIArray.Count / mItemCountsPerPage);
		if (mSpriteAIArray.Count != mItemCountsPerPage * mMaxPages)
		{
			Debug.LogError("* Mismatch: SpriteAIArray.Count != ItemCountsPerPage * Pages");
		}
		mHorizontalSpacing = horizontalSpacing;
		mVerticalSpacing = verticalSpacing;
		var firstItemGM2Rect = Utility.GetGm2PosAndSizeFromUnityRect(firstItemUnityRect.x, firstItemUnityRect.y, (int)firstItemUnityRect.width, (int)firstItemUnityRect.height);
		mGM2ItemRect.width = firstItemGM2Rect.width;
		mGM2ItemRect.height = firstItemGM2Rect.height;
		// The converted rect's x and y are treated as the first item's center, so subtracting half
		// the size gives the grid's corner. The width is columns × item width plus one spacing per
		// gap, for example 3 × 40 + 2 × 10 = 140.
		mGM2GridRect.x = firstItemGM2Rect.x - firstItemGM2Rect.width / 2;
		mGM2GridRect.y = firstItemGM2Rect.y - firstItemGM2Rect.height / 2;
		mGM2GridRect.width = firstItemGM2Rect.width * mColumns;
		if (mHorizontalSpacing != 0f)
		{
			mGM2GridRect.width = mGM2GridRect.width + (mColumns - 1) * mHorizontalSpacing;
		}
		mGM2GridRect.height = firstItemGM2Rect.height * mRows;
		if (mVerticalSpacing != 0f)
		{
			mGM2GridRect.height = mGM2GridRect.height + (mRows - 1) * mVerticalSpacing;
		}
		mCenterXTable = new float[mColumns];
		for (var col = 0; col < mColumns; col++)
		{
			var left = mGM2GridRect.x + col * mGM2ItemRect.width;
			if (mHorizontalSpacing != 0f)
			{
				if (col > 0)
				{
					left += col * mHorizontalSpacing;
				}
			}
			// Example: grid x 100, item width 40 and spacing 10 give centers 120, 170 and 220.
			mCenterXTable[col] = left + mGM2ItemRect.width / 2;
		}
		mCenterYTable = new float[mRows];
		for (var row = 0; row < mRows; row++)
		{
			var top = mGM2GridRect.y + row * mGM2ItemRect.height;
			if (mVerticalSpacing != 0f)
			{
				if (row > 0)
				{
					top += row * mVerticalSpacing;
				}
			}
			mCenterYTable[row] = top + mGM2ItemRect.height / 2;
		}
		mCurrentPage = 0;
		// Requires a GameObject named GUI with a GUIManager; its ScreenHeight replaces
		// Screen.height for every later y flip.
		mGM2ScreenHeight = GameObject.Find("GUI").GetComponent<GUIManager>().ScreenHeight;
	}

	public virtual Rect GetGridRect()
	{
		return mGM2GridRect;
	}

	public virtual float GetItemRectWidth()
	{
		return mGM2ItemRect.width;
	}

	public virtual float GetItemRectHeight()
	{
		return mGM2ItemRect.height;
	}

	public virtual int GetHorizontalSpacing()
	{
		return (int)mHorizontalSpacing;
	}

	public virtual int GetVerticalSpacing()
	{
		return (int)mVerticalSpacing;
	}

	public virtual int GetRows()
	{
		return mRows;
	}

	public virtual int GetColumns()
	{
		return mColumns;
	}

	public virtual int CurrentPage()
	{
		return mCurrentPage;
	}

	public virtual int MaxPage()
	{
		return mMaxPages;
	}

	public virtual bool HasPage(int pageIndex)
	{
		return pageIndex >= 0 && pageIndex < mMaxPages;
	}

	public virtual bool HasPrevPage()
	{
		return mCurrentPage - 1 >= 0;
	}

	public virtual bool HasNextPage()
	{
		return mCurrentPage + 1 < mMaxPages;
	}

	public virtual int GetItemCountsPerPage()
	{
		return mItemCountsPerPage;
	}

	public virtual void Show()
	{
		ShowPage(mCurrentPage, true);
	}

	public virtual void Hide()
	{
		ShowPage(mCurrentPage, false);
	}

	/// <summary>
	/// Does nothing for an out-of-range page or the current page; otherwise it hides the current
	/// page's items before showing the new page.
	/// </summary>
	public virtual void ToPage(int pageIndex)
	{
		if (HasPage(pageIndex))
		{
			if (pageIndex != mCurrentPage)
			{
				Hide();
				ShowPage(pageIndex, true);
			}
		}
	}

	public virtual void ToPrevPage()
	{
		if (HasPrevPage())
		{
			Hide();
			ShowPage(mCurrentPage - 1, true);
		}
	}

	public virtual void ToNextPage()
	{
		if (HasNextPage())
		{
			Hide();
			ShowPage(mCurrentPage + 1, true);
		}
	}

	public virtual bool IsEmptyItem(int itemIndex)
	{
		return RuntimeServices.EqualityOperator(mSpriteAIArray[itemIndex], null);
	}

	/// <summary>
	/// Index of the first null slot across all pages, or -1 when every slot is filled.
	/// </summary>
	public virtual int FirstEmptyItem()
	{
		return mSpriteAIArray.IndexOf(null);
	}

	public virtual GM2GUITouchAI GetItemAt(int itemIndex)
	{
		return (GM2GUITouchAI)mSpriteAIArray[itemIndex];
	}

	public virtual void SetItemAt(int itemIndex, GM2GUITouchAI spriteAI)
	{
		// Hides and clears any sprite already in the slot first, so passing null just empties it.
		RemoveItemAt(itemIndex);
		if (spriteAI != null)
		{
			mSpriteAIArray[itemIndex] = spriteAI;
			var idx = ItemIndexToRowCol(itemIndex);
			if (!RuntimeServices.EqualityOperator(mAnimation, null))
			{
				mAnimation.onSetItem(this, spriteAI, idx[0], idx[1]);
			}
			else
			{
				UpdateItemPosition(spriteAI, idx[0], idx[1]);
				spriteAI.SetVisible(true);
			}
		}
	}

	public virtual void RemoveItemAt(int itemIndex)
	{
		if (!IsEmptyItem(itemIndex))
		{
			var spriteAI = mSpriteAIArray[itemIndex] as GM2GUITouchAI;
			spriteAI.SetVisible(false);
			mSpriteAIArray[itemIndex] = null;
		}
	}

	public virtual void ExchangeItem(int firstItemIndex, int secondItemIndex)
	{
		// Both sprites are read before their slots are cleared, so swapping with an empty slot
		// moves the item and leaves its old slot empty.
		var first = (GM2GUITouchAI)mSpriteAIArray[firstItemIndex];
		var second = (GM2GUITouchAI)mSpriteAIArray[secondItemIndex];
		RemoveItemAt(firstItemIndex);
		RemoveItemAt(secondItemIndex);
		SetItemAt(firstItemIndex, second);
		SetItemAt(secondItemIndex, first);
	}

	public virtual bool IsTouchInside(Vector2 touchPosition)
	{
		// Touch y is flipped with the stored screen height into the grid's GM2 y before the
		// containment test.
		touchPosition.y = mGM2ScreenHeight - touchPosition.y;
		return mGM2GridRect.Contains(touchPosition);
	}

	public virtual int GetTouchedItemIndex(Vector2 touchPosition)
	{
		touchPosition.y = mGM2ScreenHeight - touchPosition.y;
		touchPosition.x = touchPosition.x - mGM2GridRect.x;
		touchPosition.y = touchPosition.y - mGM2GridRect.y;
		// Each cell spans its size plus one spacing, so gaps map to the preceding cell, and
		// clamping sends points outside the grid to the nearest edge cell. Example: with 40-wide
		// items, spacing 10 and grid x 100, x 165 gives floor(65 / 50) = 1, so column 1.
		var row = (int)Mathf.Floor(touchPosition.y / (mGM2ItemRect.height + mVerticalSpacing));
		row = Mathf.Clamp(row, 0, mRows - 1);
		var col = (int)Mathf.Floor(touchPosition.x / (mGM2ItemRect.width + mHorizontalSpacing));
		col = Mathf.Clamp(col, 0, mColumns - 1);
		// The index is on the current page, and -1 means that cell has no slot in the list.
		var itemIndex = mItemCountsPerPage * mCurrentPage + row * mColumns + col;
		if (itemIndex >= mSpriteAIArray.Count)
		{
			itemIndex = -1;
		}
		return itemIndex;
	}

	public virtual bool IsSpritePosInside(GM2GUITouchAI spriteAI)
	{
		return mGM2GridRect.Contains(spriteAI.GetGuiAI().Location);
	}

	public virtual int GetSpritePosItemIndex(GM2GUITouchAI spriteAI)
	{
		var pos = spriteAI.GetGuiAI().Location;
		// Location is already in GM2 y, so it is flipped here to cancel the flip that
		// GetTouchedItemIndex applies.
		pos.y = mGM2ScreenHeight - pos.y;
		return GetTouchedItemIndex(pos);
	}

	public virtual void FocusToItem(int itemIndex, GM2GUITouchAI selectionSpriteAI, float offsettime, bool decreas)
	{
		var idx = ItemIndexToRowCol(itemIndex);
		// Only the item's place within its page is used, so the selection lands on the matching
		// cell of whatever page is shown.
		selectionSpriteAI.SetPos(GetItemCenterXByColumn(idx[1]), GetItemCenterYByRow(idx[0]));
	}

	public virtual int WhichPage(int itemIndex)
	{
		// Integer page number; for example, item 13 with 6 items per page is on page 2.
		return (int)Mathf.Floor(itemIndex / mItemCountsPerPage);
	}

	public virtual int[] ItemIndexToRowCol(int itemIndex)
	{
		var rowCol = new int[2];
		// Strips whole pages, then whole rows. Example with 2 × 3 pages: 13 becomes 7, then 1,
		// which gives row 0, column 1.
		while (itemIndex >= mItemCountsPerPage)
		{
			itemIndex -= mItemCountsPerPage;
		}
		rowCol[0] = 0;
		while (itemIndex >= mColumns)
		{
			itemIndex -= mColumns;
			rowCol[0] = rowCol[0] + 1;
		}
		rowCol[1] = itemIndex;
		return rowCol;
	}

	public virtual float GetItemCenterXByColumn(int col)
	{
		return mCenterXTable[col];
	}

	public virtual float GetItemCenterYByRow(int row)
	{
		return mCenterYTable[row];
	}

	public virtual int GetItemSelectIndex(int select)
	{
		var idx = ItemIndexToRowCol(select);
		// Maps an index on any page to the same cell on the current page; with 6 per page, 13 on
		// page 1 gives 6 + 0 × 3 + 1 = 7.
		return mItemCountsPerPage * mCurrentPage + idx[0] * mColumns + idx[1];
	}

	public virtual IGridAnimation GetAnimation()
	{
		return mAnimation;
	}

	public virtual void SetAnimation(IGridAnimation gridAnimation)
	{
		mAnimation = gridAnimation;
	}

	private void UpdateItemPosition(GM2GUITouchAI spriteAI, int row, int col)
	{
		spriteAI.SetPos(GetItemCenterXByColumn(col), GetItemCenterYByRow(row));
	}

	/// <summary>
	/// row and col follow each index's cell in row-major order and also advance for null slots, so
	/// positions stay aligned with indices; the loop stops at the end of the list on a short last
	/// page.
	/// </summary>
	private void ShowPage(int pageIndex, bool visible)
	{
		if (visible)
		{
			mCurrentPage = pageIndex;
		}
		int row = 0, col = 0;
		int first = pageIndex * mItemCountsPerPage;
		var end = first + mItemCountsPerPage;
		for (var itemIndex = first; itemIndex < end; itemIndex++)
		{
			if (itemIndex >= mSpriteAIArray.Count)
			{
				return;
			}
			var spriteAI = (GM2GUITouchAI)mSpriteAIArray[itemIndex];
			if (spriteAI != null)
			{
				if (!RuntimeServices.EqualityOperator(mAnimation, null))
				{
					if (visible)
					{
						mAnimation.onShowItem(this, spriteAI, row, col);
					}
					else
					{
						mAnimation.onHideItem(this, spriteAI, row, col);
					}
				}
				else
				{
					if (visible)
					{
						UpdateItemPosition(spriteAI, row, col);
					}
					spriteAI.SetVisible(visible);
				}
			}
			var next = col + 1;
			col = next;
			if (next >= mColumns)
			{
				col = 0;
				next = row + 1;
				if (next >= mRows)
				{
					next = 0;
				}
				row = next;
			}
		}
	}
}
