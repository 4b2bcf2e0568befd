// Stand-in for the on-screen joystick package (Joystick): a stick driven by the touch that begins inside its touch zone.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    // The stick's deflection, -1..1 on each axis from the zone's centre.
    public Vector2 position;
    public Texture2D texture;

    Rect zone;
    int finger = -1;
    bool locked, frozen;

    // The zone as GM2GUITouchAI.GetOrgRect gives it: the sprite's centre (GUI pixels, y down from the top) and its size.
    public void Set_TouchZone(Rect rect)
    {
        zone = new Rect(rect.x - rect.width / 2, Screen.height - rect.y - rect.height / 2, rect.width, rect.height);
    }

    public void Set_Texture(Texture2D texture)
    {
        this.texture = texture;
    }

    // A locked stick is a button: pressed or not, it never deflects.
    public void Set_Lock(bool locked)
    {
        this.locked = locked;
    }

    public void Freeze()
    {
        frozen = true;
        Release();
    }

    public void UnFreeze()
    {
        frozen = false;
    }

    public void Disable()
    {
        Release();
        enabled = false;
    }

    public bool IsFingerDown()
    {
        return finger != -1;
    }

    void Release()
    {
        finger = -1;
        position = Vector2.zero;
    }

    public void Update()
    {
        if (frozen)
            return;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (finger == -1 && touch.phase == TouchPhase.Began && zone.Contains(touch.position))
                finger = touch.fingerId;
            if (touch.fingerId != finger)
                continue;
            if (touch.phase == TouchPhase.Ended)
                Release();
            else if (!locked)
            {
                Vector2 deflection = new Vector2((touch.position.x - zone.x) / zone.width * 2 - 1, (touch.position.y - zone.y) / zone.height * 2 - 1);
                position = deflection.magnitude > 1 ? deflection.normalized : deflection;
            }
        }
    }
}
