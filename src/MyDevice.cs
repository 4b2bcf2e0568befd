using UnityEngine;

// The device kind from the screen size, the folder of its layout data and the GM2 units per screen pixel.
public class MyDevice
{
    public static DEVICETYPE Type;
    public static string DevicePath;
    public static float Gui_Rate;

    public static void DeviceCheck()
    {
        int longSide = Mathf.Max(Screen.width, Screen.height);
        // Only these exact long sides pick an iPhone or iPad kind. Every other size falls to
        // Android480x800.
        Type = longSide == 480 ? DEVICETYPE.iPhone : longSide == 960 ? DEVICETYPE.iPhone4 : longSide == 1136 ? DEVICETYPE.iPhone5 : longSide == 1024 ? DEVICETYPE.iPad : DEVICETYPE.Android480x800;
        // A 480-pixel long side gives rate 2. All other sizes give 1.
        Gui_Rate = Type == DEVICETYPE.iPhone ? 2 : 1;
        DevicePath = Type + "/";
    }
}
