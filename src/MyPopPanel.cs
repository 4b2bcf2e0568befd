// A message with buttons, shown as the device's dialog; the call gets the index of the button pressed.
public class MyPopPanel
{
    /// <summary>
    /// Passes the arguments straight through; nothing is checked or changed here.
    /// </summary>
    public static void CreatePanel(string title, string message, string[] buttons, AlertViewPlugin.EventType_Int call) => AlertViewPlugin.showAlertView(title, message, buttons, call);
}
