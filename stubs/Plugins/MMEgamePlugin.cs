// Stand-in for the China Mobile MM billing plug-in (MMEgamePlugin): no billing service here, every payment answers unpaid.
using System;

public class MMEgamePlugin
{
    // A payment state as the caller uses it: an int, like the callback's state.
    public static class RESULT { public const int NONE = -1; }

    // Only a test sets this, to see the paid path; nothing in the game or the player does.
    public static bool answerPaid;

    public static void init()
    {
    }

    // The callback's state: 1 paid, 0 not paid.
    public static bool Pay(string code, bool showDialog, bool showSuccess, Action<int, string> callback)
    {
        Console.WriteLine("MMEgamePlugin.Pay " + code + ": " + (answerPaid ? "paid" : "not paid"));
        callback(answerPaid ? 1 : 0, code);
        return true;
    }
}
