/*
 * Declares a movement contract that returns Vector2 positions, exposes an enabled flag, and
 * reports a key.
 */
using UnityEngine;


public interface IMove
{
    Vector2 Update();
    Vector2 Get_Now();
    void Set_Enabled(bool enabled);
    bool Get_Enabled();
    Vector2 GoEnd();
    int Get_Key();
}
