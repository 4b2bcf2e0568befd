// Stand-in for the gamepad plug-in (HanderJoystickDemo): no gamepad is attached, control stays on the touch screen and nothing is pressed.
public class HanderJoystickDemo
{
    public static EM_CONTROLTYPE controltype = EM_CONTROLTYPE.device;

    public static bool GetPressOrNot(int button)
    {
        return false;
    }

    public static bool GetPressOrNotL()
    {
        return false;
    }

    public static bool GetPressOrNotR()
    {
        return false;
    }

    public static float GetMovRotation()
    {
        return 0;
    }

    public static float GetAtkRotation()
    {
        return 0;
    }
}
