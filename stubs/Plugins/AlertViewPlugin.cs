// Stand-in for the native dialog plug-in (AlertViewPlugin): the dialog is printed and answered at once from `answers` (the player's `answer` command), else with its last button.
using System;
using System.Collections.Generic;

public class AlertViewPlugin
{
    public delegate void EventType_Int(int button);
    public delegate void EventType_IntString(int button, string text);

    // The next dialogs' answers: button index and typed text (null keeps the dialog's text).
    public static Queue<(int button, string text)> answers = new Queue<(int button, string text)>();

    /// <summary>
    /// The callback runs before this call returns. A native dialog returns at once and calls back
    /// only after the player taps.
    /// </summary>
    public static void showAlertView(string title, string message, string[] buttons, EventType_Int callback)
    {
        var answer = Show(title, message, buttons, null);
        if (callback != null)
            callback(answer.button);
    }

    public static void showEditView(string title, string message, string text, string[] buttons, EventType_IntString callback)
    {
        var answer = Show(title, message, buttons, text);
        if (callback != null)
            callback(answer.button, answer.text);
    }

    static (int button, string text) Show(string title, string message, string[] buttons, string text)
    {
        string line = "Dialog: " + title + " | " + message + (text != null ? " | [" + text + "]" : "") + " |";
        for (int i = 0; i < buttons.Length; i++)
            line += " (" + i + ") " + buttons[i];
        Console.WriteLine(line);
        var answer = answers.Count > 0 ? answers.Dequeue() : (buttons.Length - 1, null);
        if (answer.text == null)
            answer.text = text;
        Console.WriteLine("Dialog answered: " + answer.button + (answer.text != null ? " " + answer.text : ""));
        return answer;
    }
}
