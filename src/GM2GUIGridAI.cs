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

		public virtual void onShowItem(GM2GUIGridAI gridAI, GM2GUITouchAI spriteAI, int row, int col)
		{
			var zero = new Vector2(gridAI.GetItemCenterXByColumn(col), gridAI.GetItemCenterYByRow(row));
			var num = 0.25f * gridAI.GetItemRectHeight();
			spriteAI.SetPos(zero.x, zero.y - num);
			spriteAI.SetPosOffset(0f, num, showItemAnimateTime, false);
			spriteAI.SetVisible(true);
		}

		public virtual void onHideItem(GM2GUIGridAI gridAI, GM2GUITouchAI spriteAI, int row, int col)
		{
			spriteAI.SetVisible(false);
		}

		public virtual void onSetItem(GM2GUIGridAI gridAI, GM2GUITouchAI spriteAI, int row, int col)
		{
			var vector = new Vector2(gridAI.GetItemCenterXByColumn(col), gridAI.GetItemCenterYByRow(row));
			var vector2 = vector - spriteAI.GetGuiAI().Location;
			spriteAI.SetPosOffset(vector2.x, vector2.y, setItemAnimateTime, false);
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
		mMaxPages = (int)Mathf.Ceil(1f * mSpriteAIArray.Count / mItemCountsPerPage);
		var flag = mSpriteAIArray.Count != mItemCountsPerPage * mMaxPages;
		if (flag)
		{
			Debug.LogError("* Mismatch: SpriteAIArray.Count != ItemCountsPerPage * Pages");
		}
		mHorizontalSpacing = horizontalSpacing;
		mVerticalSpacing = verticalSpacing;
		var firstItemGM2Rect = Utility.GetGm2PosAndSizeFromUnityRect(firstItemUnityRect.x, firstItemUnityRect.y, (int)firstItemUnityRect.width, (int)firstItemUnityRect.height);
		mGM2ItemRect.width = firstItemGM2Rect.width;
		mGM2ItemRect.height = firstItemGM2Rect.height;
		mGM2GridRect.x = firstItemGM2Rect.x - firstItemGM2Rect.width / 2;
		mGM2GridRect.y = firstItemGM2Rect.y - firstItemGM2Rect.height / 2;
		mGM2GridRect.width = firstItemGM2Rect.width * mColumns;
		var num = mHorizontalSpacing != 0f;
		if (num)
		{
			mGM2GridRect.width = mGM2GridRect.width + (mColumns - 1) * mHorizontalSpacing;
		}
		mGM2GridRect.height = firstItemGM2Rect.height * mRows;
		var num2 = mVerticalSpacing != 0f;
		if (num2)
		{
			mGM2GridRect.height = mGM2GridRect.height + (mRows - 1) * mVerticalSpacing;
		}
		mCenterXTable = new float[mColumns];
		for (var col = 0; col < mColumns; col++)
		{
			var num3 = mGM2GridRect.x + col * mGM2ItemRect.width;
			var num4 = mHorizontalSpacing != 0f;
			if (num4)
			{
				var flag2 = col > 0;
				if (flag2)
				{
					num3 += col * mHorizontalSpacing;
				}
			}
			mCenterXTable[col] = num3 + mGM2ItemRect.width / 2;
		}
		mCenterYTable = new float[mRows];
		for (var row = 0; row < mRows; row++)
		{
			var num5 = mGM2GridRect.y + row * mGM2ItemRect.height;
			var num6 = mVerticalSpacing != 0f;
			if (num6)
			{
				var flag3 = row > 0;
				if (flag3)
				{
					num5 += row * mVerticalSpacing;
				}
			}
			mCenterYTable[row] = num5 + mGM2ItemRect.height / 2;
		}
		mCurrentPage = 0;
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
		var num = pageIndex >= 0;
		if (num)
		{
			num = pageIndex < mMaxPages;
		}
		var flag = num;
		return flag;
	}

	public virtual bool HasPrevPage()
	{
		var num = mCurrentPage - 1;
		var flag = num >= 0;
		return flag;
	}

	public virtual bool HasNextPage()
	{
		var num = mCurrentPage + 1;
		var flag = num < mMaxPages;
		return flag;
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

	public virtual void ToPage(int pageIndex)
	{
		var flag = HasPage(pageIndex);
		if (flag)
		{
			var flag2 = pageIndex != mCurrentPage;
			if (flag2)
			{
				Hide();
				ShowPage(pageIndex, true);
			}
		}
	}

	public virtual void ToPrevPage()
	{
		var flag = HasPrevPage();
		if (flag)
		{
			Hide();
			ShowPage(mCurrentPage - 1, true);
		}
	}

	public virtual void ToNextPage()
	{
		var flag = HasNextPage();
		if (flag)
		{
			Hide();
			ShowPage(mCurrentPage + 1, true);
		}
	}

	public virtual bool IsEmptyItem(int itemIndex)
	{
		var reference = mSpriteAIArray[itemIndex];
		var result = RuntimeServices.EqualityOperator(reference, null);
		return result;
	}

	public virtual int FirstEmptyItem()
	{
		int num = mSpriteAIArray.IndexOf(null);
		return num;
	}

	public virtual GM2GUITouchAI GetItemAt(int itemIndex)
	{
		var result = mSpriteAIArray[itemIndex];
		var flag = !(result is GM2GUITouchAI);
		if (flag)
		{
			result = RuntimeServices.Coerce(result, typeof(GM2GUITouchAI));
		}
		return (GM2GUITouchAI)result;
	}

	public virtual void SetItemAt(int itemIndex, GM2GUITouchAI spriteAI)
	{
		RemoveItemAt(itemIndex);
		var flag = spriteAI != null;
		if (flag)
		{
			mSpriteAIArray[itemIndex] = spriteAI;
			var idx = ItemIndexToRowCol(itemIndex);
			var flag2 = !RuntimeServices.EqualityOperator(mAnimation, null);
			if (flag2)
			{
				mAnimation.onSetItem(this, spriteAI, (int)idx[0], (int)idx[1]);
			}
			else
			{
				UpdateItemPosition(spriteAI, (int)idx[0], (int)idx[1]);
				spriteAI.SetVisible(true);
			}
		}
	}

	public virtual void RemoveItemAt(int itemIndex)
	{
		var logic = IsEmptyItem(itemIndex);
		var flag = !logic;
		if (flag)
		{
			var ai = mSpriteAIArray[itemIndex] as GM2GUITouchAI;
			ai.SetVisible(false);
			mSpriteAIArray[itemIndex] = null;
		}
	}

	public virtual void ExchangeItem(int firstItemIndex, int secondItemIndex)
	{
		var result = mSpriteAIArray[firstItemIndex];
		var flag = !(result is GM2GUITouchAI);
		if (flag)
		{
			result = RuntimeServices.Coerce(result, typeof(GM2GUITouchAI));
		}
		var first = (GM2GUITouchAI)result;
		var result2 = mSpriteAIArray[secondItemIndex];
		var flag2 = !(result2 is GM2GUITouchAI);
		if (flag2)
		{
			result2 = RuntimeServices.Coerce(result2, typeof(GM2GUITouchAI));
		}
		var second = (GM2GUITouchAI)result2;
		RemoveItemAt(firstItemIndex);
		RemoveItemAt(secondItemIndex);
		SetItemAt(firstItemIndex, second);
		SetItemAt(secondItemIndex, first);
	}

	public virtual bool IsTouchInside(Vector2 touchPosition)
	{
		touchPosition.y = mGM2ScreenHeight - touchPosition.y;
		var mGM2GridRect = this.mGM2GridRect;
		var result = mGM2GridRect.Contains(touchPosition);
		return result;
	}

	public virtual int GetTouchedItemIndex(Vector2 touchPosition)
	{
		touchPosition.y = mGM2ScreenHeight - touchPosition.y;
		touchPosition.x = touchPosition.x - mGM2GridRect.x;
		touchPosition.y = touchPosition.y - mGM2GridRect.y;
		var num = (int)Mathf.Floor(touchPosition.y / (mGM2ItemRect.height + mVerticalSpacing));
		num = Mathf.Clamp(num, 0, mRows - 1);
		var num2 = (int)Mathf.Floor(touchPosition.x / (mGM2ItemRect.width + mHorizontalSpacing));
		num2 = Mathf.Clamp(num2, 0, mColumns - 1);
		var num3 = mItemCountsPerPage * mCurrentPage + num * mColumns + num2;
		var flag = num3 >= mSpriteAIArray.Count;
		if (flag)
		{
			num3 = -1;
		}
		return num3;
	}

	public virtual bool IsSpritePosInside(GM2GUITouchAI spriteAI)
	{
		var gM2GridRect = mGM2GridRect;
		var location = spriteAI.GetGuiAI().Location;
		var result = gM2GridRect.Contains(location);
		return result;
	}

	public virtual int GetSpritePosItemIndex(GM2GUITouchAI spriteAI)
	{
		var pos = spriteAI.GetGuiAI().Location;
		pos.y = mGM2ScreenHeight - pos.y;
		var result = GetTouchedItemIndex(pos);
		return result;
	}

	public virtual void FocusToItem(int itemIndex, GM2GUITouchAI selectionSpriteAI, float offsettime, bool decreas)
	{
		var idx = ItemIndexToRowCol(itemIndex);
		var selectionAI = selectionSpriteAI.GetGuiAI();
		selectionSpriteAI.SetPos(GetItemCenterXByColumn((int)idx[1]), GetItemCenterYByRow((int)idx[0]));
	}

	public virtual int WhichPage(int itemIndex)
	{
		var num = (int)Mathf.Floor(itemIndex / mItemCountsPerPage);
		return num;
	}

	public virtual int[] ItemIndexToRowCol(int itemIndex)
	{
		var array = new int[2];
		while (itemIndex >= mItemCountsPerPage)
		{
			itemIndex -= mItemCountsPerPage;
		}
		array[0] = 0;
		while (itemIndex >= mColumns)
		{
			itemIndex -= mColumns;
			array[0] = array[0] + 1;
		}
		array[1] = itemIndex;
		return array;
	}

	public virtual float GetItemCenterXByColumn(int col)
	{
		var num = mCenterXTable[col];
		return num;
	}

	public virtual float GetItemCenterYByRow(int row)
	{
		var num = mCenterYTable[row];
		return num;
	}

	public virtual int GetItemSelectIndex(int select)
	{
		var idx = ItemIndexToRowCol(select);
		var num = mItemCountsPerPage * mCurrentPage + idx[0] * mColumns + idx[1];
		return num;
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

	private void ShowPage(int pageIndex, bool visible)
	{
		var flag = visible;
		if (flag)
		{
			mCurrentPage = pageIndex;
		}
		int num = 0, num2 = 0;
		int num3 = pageIndex * mItemCountsPerPage;
		var num4 = num3 + mItemCountsPerPage;
		for (var itemIndex = num3; itemIndex < num4; itemIndex++)
		{
			var flag2 = itemIndex >= mSpriteAIArray.Count;
			if (flag2)
			{
				return;
			}
			var result = mSpriteAIArray[itemIndex];
			var flag3 = !(result is GM2GUITouchAI);
			if (flag3)
			{
				result = RuntimeServices.Coerce(result, typeof(GM2GUITouchAI));
			}
			var spriteAI = (GM2GUITouchAI)result;
			var flag4 = spriteAI != null;
			if (flag4)
			{
				var flag5 = !RuntimeServices.EqualityOperator(mAnimation, null);
				if (flag5)
				{
					if (visible)
					{
						mAnimation.onShowItem(this, spriteAI, num, num2);
					}
					else
					{
						mAnimation.onHideItem(this, spriteAI, num, num2);
					}
				}
				else
				{
					if (visible)
					{
						UpdateItemPosition(spriteAI, num, num2);
					}
					spriteAI.SetVisible(visible);
				}
			}
			var num5 = num2 + 1;
			num2 = num5;
			var flag6 = num5 >= mColumns;
			if (flag6)
			{
				num2 = 0;
				num5 = num + 1;
				var flag7 = num5 >= mRows;
				if (flag7)
				{
					num5 = 0;
				}
				num = num5;
			}
		}
	}
}
