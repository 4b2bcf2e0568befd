/*
 * Drives a horizontal row of sprites that the user drags to pick one. Init lays the sprites out
 * one blank apart and highlights now_idx. A drag then calls DragDown, DragMove while it lasts, and
 * DragUp, which snaps to a new index. The selected sprite is white at 1.2 scale and the others are
 * gray at 1, and pic_check_pos.x is where the selected sprite comes to rest. GoTo reuses DragUp,
 * and IsDifference compares now_idx with the index saved by the last DragDown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GUIGroupMove
{
    public List<GM2GUITouchAI> list_sprite;

    public EM_FIRSTTYPE show_type;

    public int First_idx;

    public int now_idx;

    public int blank;

    public Vector2[] pic_org_pos;

    public Vector2 pic_check_pos;

    public float dis_move_check;

    private int left_show;

    private int right_show;

    private int lastIdx;

    public GUIGroupMove() => show_type = EM_FIRSTTYPE.mid;

    public virtual void Init(List<GM2GUITouchAI> list_sprite, int show_count, EM_FIRSTTYPE show_type, Vector2 left_pos, int blank)
    {
      this.list_sprite = list_sprite;
      this.blank = blank;
      pic_org_pos = new Vector2[list_sprite.Count];
      // Half the first sprite's width is the drag distance needed before DragUp changes the index.
      // list_sprite must not be empty here.
      dis_move_check = list_sprite[0].GetWidth() / 2;
      switch (show_type)
      {
        case EM_FIRSTTYPE.left:
          First_idx = 0;
          left_show = 0;
          right_show = show_count - 1;
          break;
        case EM_FIRSTTYPE.mid:
          // With mid and a show_count of 5, First_idx is 2, so sprite 0 starts two blanks to the
          // right of left_pos.
          First_idx = show_count / 2;
          if (show_count % 2 > 0)
          {
            left_show = First_idx + 1;
            right_show = First_idx + 1;
          }
          else
          {
            left_show = First_idx;
            right_show = First_idx + 1;
          }
          break;
        case EM_FIRSTTYPE.right:
          First_idx = show_count - 1;
          left_show = show_count - 1;
          right_show = 0;
          break;
      }
      for (int i = 0; i < list_sprite.Count; i++)
      {
        list_sprite[i].SetVisible(true);
        list_sprite[i].SetPos(left_pos.x + (i + First_idx) * blank, left_pos.y);
        if (i == now_idx)
        {
          list_sprite[i].SetColor(Color.white);
          list_sprite[i].SetSize(1.2f, 1.2f);
        }
        else
        {
          list_sprite[i].SetColor(Color.gray);
          list_sprite[i].SetSize(1f, 1f);
        }
      }
      // Sprite 0's starting position becomes the anchor. Later layouts place sprite i at anchor.x
      // - (now_idx - i) * blank, so the selected sprite sits at this x.
      pic_check_pos = list_sprite[0].GetPos();
    }

    public virtual void DragDown()
    {
      // IsDifference later compares now_idx against the value saved here.
      lastIdx = now_idx;
      for (int i = 0; i < list_sprite.Count; i++)
        pic_org_pos[i].x = pic_check_pos.x - (now_idx - i) * blank;
    }

    public virtual void DragMove(float dis_x)
    {
      // Converts the drag into whole blank steps; dragging right (positive dis_x) lowers the
      // index. Example: now_idx 3, blank 100 and dis_x 250 give centerIdx 1.
      int centerIdx = now_idx - UnityBuiltins.parseInt(dis_x / blank);
      if (centerIdx <= 0 && dis_x > 0)
      {
        if (now_idx == 0)
        {
          dis_x = 0;
          centerIdx = 0;
        }
        else if (centerIdx <= 0)
        {
          // Clamps overshoot at the first sprite. Example: now_idx 2, blank 100 and dis_x 350 give
          // centerIdx -1, so dis_x becomes 200 and centerIdx becomes 0.
          dis_x = now_idx * blank;
          centerIdx = 0;
        }
      }
      else if (centerIdx >= list_sprite.Count - 1 && dis_x < 0)
      {
        if (now_idx == list_sprite.Count - 1)
        {
          dis_x = 0;
          centerIdx = now_idx;
        }
        else if (centerIdx >= list_sprite.Count)
        {
          // At the right end, only a centerIdx beyond the last index is clamped. dis_x is then set
          // so the last sprite lands exactly on the anchor.
          centerIdx = list_sprite.Count - 1;
          dis_x = -blank * (list_sprite.Count - 1 - now_idx);
        }
      }
      for (int i = 0; i < list_sprite.Count; i++)
      {
        // Targets are offsets from pic_org_pos, so this depends on DragDown having filled that
        // array for the current drag.
        list_sprite[i].SetDestPosX(pic_org_pos[i].x + dis_x, 0.1f, false);
        if (i == centerIdx)
        {
          list_sprite[i].SetColor(Color.white);
          list_sprite[i].SetSize(1.2f, 1.2f);
        }
        else
        {
          list_sprite[i].SetColor(Color.gray);
          list_sprite[i].SetSize(1f, 1f);
        }
      }
    }

    public virtual void DragUp(float dis_x)
    {
      int i;
      // Each further blank beyond dis_move_check moves one more step. Example: with blank 100,
      // dis_move_check 40 and dis_x 180, steps happen at i=0 and i=1. The loop breaks at i=2
      // because 180 <= 240, so now_idx drops by 2.
      if (dis_x > dis_move_check)
      {
        i = 0;
        while (i < list_sprite.Count)
        {
          if (dis_x <= dis_move_check + i * blank)
            break;
          now_idx--;
          i++;
        }
      }
      else if (dis_x < -dis_move_check)
      {
        i = 0;
        while (i < list_sprite.Count)
        {
          if (dis_x >= -(dis_move_check + i * blank))
            break;
          now_idx++;
          i++;
        }
      }
      // Clamps now_idx to 0..Count-1 before the snap layout, because the loops above can step past
      // either end.
      Check_idx();
      i = 0;
      while (i < list_sprite.Count)
      {
        list_sprite[i].SetDestPosX(pic_check_pos.x - (now_idx - i) * blank, 0.1f, false);
        if (i == now_idx)
        {
          list_sprite[i].SetColor(Color.white);
          list_sprite[i].SetSize(1.2f, 1.2f);
        }
        else
        {
          list_sprite[i].SetColor(Color.gray);
          list_sprite[i].SetSize(1f, 1f);
        }
        i++;
      }
    }

    public virtual void Check_idx()
    {
      if (now_idx < 0)
        now_idx = 0;
      else if (now_idx >= list_sprite.Count)
        now_idx = list_sprite.Count - 1;
    }

    public virtual void GoTo(int new_idx)
    {
      // The distance is measured from the sprites' current positions, and DragUp turns it into
      // steps. Example: with now_idx 1, new_idx 3, blank 100 and a half-width of 40, dis_x is
      // -200, which steps twice and lands on 3.
      float dis_x = list_sprite[now_idx].GetPos().x - list_sprite[new_idx].GetPos().x;
      DragUp(dis_x);
    }

    public virtual bool IsDifference() => now_idx != lastIdx;

    [System.Serializable]
    public enum EM_FIRSTTYPE
    {
      left,
      mid,
      right,
    }
  }
