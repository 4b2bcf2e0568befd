/*
 * Declares a UI contract whose implementations are initialised with touch rectangles, an array
 * holding one sprite list per slot, and a text manager. After that they are polled for button
 * presses and state, checked in and out, enabled, and paused.
 */
using UnityEngine;

using System.Collections.Generic;

public interface UIBase
{
    void Init(MyTouchRect[] touchRect, List<GM2GUITouchAI>[] spriteArray);
    void Init_Text(ManagerText mgr_text);
    int CheckButton();
    void CheckIn();
    void CheckOut();
    bool CheckState(int state);
    void SetEnabled(bool enabled);
    void ApplicationPause(bool pause);
}
