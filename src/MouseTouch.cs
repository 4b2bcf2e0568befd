/*
 * Hit-tests screen input against a set of button rectangles. ButtonTouch.Check follows one
 * pointer, either the first touch or else the mouse, and reports a TOUCHSTATE plus the button
 * index under the press, move or release. MultiCheck follows every finger, keeping one
 * MulitTouchInfo slot per finger in list_multitouch. The static lockTouch blocks every instance
 * that lacks ignoreLock. Both checks rebuild their state from the current frame's input.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class MulitTouchInfo
{
    public int idx_down;
    public int idx_up;
    public int idx_move;
    public TOUCHSTATE state;
    public int fingerId;
    /// <summary>
    /// A slot is in use while buse is true; a fingerId of -1 marks a slot with no finger assigned.
    /// </summary>
    public bool buse;

    public MulitTouchInfo()
    {
        state = TOUCHSTATE.none;
        fingerId = -1;
    }
}

[Serializable]
public class ButtonTouch
{
    /// <summary>
    /// Button indexes under the pointer at the last press, release and move; -1 means no enabled
    /// rectangle was hit.
    /// </summary>
    public int touchIndex = -1;
    public int upIndex = -1;
    public int moveIndex = -1;
    public Vector2 downPos;
    public Vector2 touchPos;
    /// <summary>
    /// touchDis is how far the pointer moved since the previous Check call.
    /// </summary>
    public Vector2 touchDis;
    public MyTouchRect[] touchRect;
    public TOUCHSTATE touchState;

    public bool ignoreLock;

    [NonSerialized]
    public static bool lockTouch;

    /// <summary>
    /// The input source of the last accepted press: 0 for touch, 1 for mouse, and -1 after a locked
    /// frame. A release counts only when its source matches.
    /// </summary>
    int push_type;

    public List<MulitTouchInfo> list_multitouch = new List<MulitTouchInfo>();
    /// <summary>
    /// The slots reported in the current frame; CheckTouchMiss uses this list to free the slots of
    /// fingers that have gone.
    /// </summary>
    public List<MulitTouchInfo> listThisTouch = new List<MulitTouchInfo>();

    /// <summary>
    /// 将所有按键状态设为指定状态
    /// </summary>
    /// <param name="open">设置为此状态.
    /// 为true按键打开，接受屏幕接触处理
    /// 为false按键关闭，忽略掉屏幕处理.</param>
    public virtual void SwitchAll(bool open)
    {
        for (int i = 0; i < touchRect.Length; i++)
            touchRect[i].bTouch = open;
    }

    /// <summary>
    /// 设置区间按键状态
    /// </summary>
    /// <param name="start">开始切换index</param>
    /// <param name="end">结束切换index</param>
    /// <param name="open">是否开启.
    /// 为true按键打开，接受屏幕接触处理
    /// 为false按键关闭，忽略掉屏幕处理.</param>
    public virtual void Switch(int start, int end, bool open)
    {
        // end is inclusive. The warning is only a log, so the whole range must still lie inside
        // touchRect.
        if (end >= touchRect.Length)
            Debug.LogWarning("button end is over max : " + end);
        for (int i = start; i <= end; i++)
            touchRect[i].bTouch = open;
    }

    /// <summary>
    /// 设置单一按键状态
    /// </summary>
    /// <param name="index">按键索引.</param>
    /// <param name="open">为true按键打开，接受屏幕接触处理
    /// 为false按键关闭，忽略掉屏幕处理.</param>
    public virtual void Switch(int index, bool open)
    {
        if (index >= touchRect.Length)
            Debug.LogWarning("button index is over max : " + index);
        touchRect[index].bTouch = open;
    }

    /// <summary>
    /// 取得按键状态
    /// </summary>
    public virtual bool GetSwitch(int index)
    {
        if (index >= touchRect.Length)
            Debug.LogWarning("button index is over max : " + index);
        return touchRect[index].bTouch;
    }
    /// <summary>
    /// 重设区域
    /// </summary>
    /// <param name="index">按键索引.</param>
    /// <param name="dis">偏移位置.</param>
    public virtual void RectReset(int index, Vector2 dis)
    {
        // Each shift adds to any earlier one, so two calls with (5, 0) move the rectangle 10
        // across.
        touchRect[index].rect.x += dis.x;
        touchRect[index].rect.y += dis.y;
    }

    /// <summary>
    /// 按键区分辩
    /// </summary>
    /// <returns>-1: 用户未触碰到任何按键
    /// 反之為按键索引.</returns>
    /// <param name="touchPos">玩家触碰位置.</param>
    public virtual int RectCheck(Vector2 touchPos)
    {
        if (touchRect == null) return -1;

        // The first enabled rectangle that contains the point wins, so where rectangles overlap,
        // the lower index is reported.
        for (int i = 0; i < touchRect.Length; i++)
        {
            if (touchRect[i].bTouch && touchRect[i].rect.Contains(touchPos))
            {
                return i;
            }
        }
        return -1;
    }

    //判断是否有滑动
    /// <summary>
    /// 判断是否移动
    /// </summary>
    /// <returns>是否移动.</returns>
    /// <param name="dis">移动距离.</param>
    public virtual bool MoveCheck(int dis)
    {
        // The test is strictly greater than. With downPos (0, 0) and touchPos (3, 4) the distance
        // is 5, so MoveCheck(5) returns false and MoveCheck(4) returns true.
        return (this.downPos - this.touchPos).magnitude > dis;
    }

    /// <summary>
    /// 取得移动向量
    /// </summary>
    /// <returns>The move.</returns>
    public virtual Vector2 GetMove()
    {
        return (touchPos - downPos);
    }

    public virtual void Check()
    {
        // The state resets on every call, so down, sameup and anotherup each last for one frame.
        touchState = TOUCHSTATE.none;

        if (!ignoreLock && lockTouch)
        {
            // Setting push_type to -1 means a release after a locked frame is ignored until a new
            // press arrives.
            push_type = -1;
            return;
        }

        if (Input.touchCount != 0)
        {            
            // Only the first touch is followed here; other fingers are handled by MultiCheck.
            Touch touch = Input.GetTouch(0);

            touchDis = touch.position - this.touchPos;
            this.touchPos = touch.position;
            //判断手机触碰状态
            if (touch.phase == TouchPhase.Began)
            {
                touchIndex = this.RectCheck(this.touchPos);
                this.downPos = touch.position;
                touchState = TOUCHSTATE.down;
                push_type = 0;
            }
            else if (touch.phase == TouchPhase.Ended && push_type == 0)
            {
                upIndex = this.RectCheck(this.touchPos);
                // For example, pressing on button 2 and releasing over button 2 gives sameup.
                // Releasing over nothing (-1) or over another button gives anotherup.
                if (upIndex == touchIndex)
                    touchState = TOUCHSTATE.sameup;
                else
                    touchState = TOUCHSTATE.anotherup;
            }
            else if (touch.phase == TouchPhase.Stationary
                     || touch.phase == TouchPhase.Moved)
            {
                moveIndex = this.RectCheck(this.touchPos);
                touchState = TOUCHSTATE.move;
            }
        }
        else
        {
            // With no touches, the mouse drives the state, and touchPos follows it every frame
            // even when no button is held.
            touchDis = Input.mousePosition - (Vector3) this.touchPos;
            this.touchPos = Input.mousePosition;            
            // GetMouseButtonDown is tested before GetMouseButton because both are true on the
            // frame of the press.
            if (Input.GetMouseButtonDown(0))
            {
                touchIndex = this.RectCheck(this.touchPos);

                this.downPos = this.touchPos;
                touchState = TOUCHSTATE.down;
                push_type = 1;
            }
            else if (Input.GetMouseButton(0))
            {
                moveIndex = this.RectCheck(this.touchPos);
                touchState = TOUCHSTATE.move;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (push_type != 1)
                    return;
                upIndex = this.RectCheck(this.touchPos);
                if (upIndex == touchIndex)
                    touchState = TOUCHSTATE.sameup;
                else
                    touchState = TOUCHSTATE.anotherup;
            }
        }      
    }

    /// <summary>
    /// 取的未使用的 Touch 資料
    /// </summary>
    /// <returns></returns>
    public virtual MulitTouchInfo Get_NotUseTouchInfo()
    {
        // Reuses the first free slot before adding a new one; the list never shrinks.
        for (int i = 0; i < list_multitouch.Count; i++)
        {
            if (!list_multitouch[i].buse)
                return list_multitouch[i];
        }

        MulitTouchInfo info = new MulitTouchInfo();
        list_multitouch.Add(info);
        return info;
    }

    public virtual MulitTouchInfo Get_TouchInfo(Touch touch)
    {
        for (int i = 0; i < list_multitouch.Count; i++)
        {
            if (list_multitouch[i].fingerId == touch.fingerId)
                return list_multitouch[i];
        }
        return null;
    }

    public virtual MulitTouchInfo Get_MultiTouch(int idx)
    {
        if (idx >= list_multitouch.Count) return null;

        return list_multitouch[idx];
    }
    public virtual void ReleaseMultiTouch()
    {
        for (int i = 0; i < list_multitouch.Count; i++)
        {
            list_multitouch[i].fingerId = -1;
            list_multitouch[i].buse = false;
        }
    }

    /// <summary>
    /// In the Ended and Moved cases, a finger with no slot is skipped, such as one that was pressed
    /// while input was locked.
    /// </summary>
    public virtual void MultiCheck()
    {
        if (!ignoreLock && lockTouch)
        {
            ReleaseMultiTouch();
            return;
        }

        if (Input.touchCount == 0)
        {
            ReleaseMultiTouch();
            return;
        }

        listThisTouch.Clear();
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            MulitTouchInfo info = null;
            if (touch.phase == TouchPhase.Began)
            {
                info = Get_NotUseTouchInfo();
                info.idx_down = RectCheck(touch.position);
                info.state = TOUCHSTATE.down;
                info.fingerId = touch.fingerId;
                info.buse = true;
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                int idx = RectCheck(touch.position);
                info = Get_TouchInfo(touch);
                if (info == null) continue;
                info.idx_up = idx;
                if (info.idx_down == idx)
                    info.state = TOUCHSTATE.sameup;
                else
                    info.state = TOUCHSTATE.anotherup;
            }
            else if (touch.phase == TouchPhase.Stationary
                        || touch.phase == TouchPhase.Moved)
            {
                info = Get_TouchInfo(touch);
                if (info == null) continue;
                info.idx_move = RectCheck(touch.position);
                info.state = TOUCHSTATE.move;
            }

            listThisTouch.Add(info);
        }
        // For example, a finger that ends this frame keeps its slot and its sameup state for this
        // frame. On the next frame it is missing from listThisTouch, so CheckTouchMiss frees the
        // slot but leaves its state unchanged.
        CheckTouchMiss();
    }

    void CheckTouchMiss()
    {
        for (int i = 0; i < list_multitouch.Count; i++)
        {
            if (list_multitouch[i].buse)
                list_multitouch[i].buse = listThisTouch.Contains(list_multitouch[i]);
        }
    }

    public virtual bool Check_ButtonBack()
    {
        // Detects release of the Escape key, which Unity also reports for the Android back button.
        return Input.GetKeyUp(KeyCode.Escape);
    }
}
