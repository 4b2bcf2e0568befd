using UnityEngine;

// A button's touch rectangle in screen pixels (origin bottom-left) and whether it takes touches.
[System.Serializable]
public class MyTouchRect
{
    public Rect rect;
    public bool bTouch;

    // The rectangles as buttons, all off until a page switches them on.
    public static MyTouchRect[] ConverRect(Rect[] rects)
    {
        MyTouchRect[] touch = new MyTouchRect[rects.Length];
        // Each Rect is copied in, and bTouch keeps its default false. A null array throws.
        for (int i = 0; i < rects.Length; i++)
        {
            touch[i] = new MyTouchRect();
            touch[i].rect = rects[i];
        }
        return touch;
    }
}
