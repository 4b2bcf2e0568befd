// Stand-in for the China Mobile MM billing plug-in (MMEgamePlugin): no billing service here, every payment answers unpaid.
// As the service does, it answers on a later frame, from its own message, never inside Pay.
using System;
using UnityEngine;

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
        int state = answerPaid ? 1 : 0;
        GameObject message = new GameObject("MMEgamePlugin");
        UnityEngine.Object.DontDestroyOnLoad(message);
        ((Answer)message.AddComponent(typeof(Answer))).send = () =>
        {
            Console.WriteLine("MMEgamePlugin.Pay " + code + ": " + (state == 1 ? "paid" : "not paid"));
            callback(state, code);
        };
        return true;
    }

    // The service's message: it arrives on the next frame and goes.
    class Answer : MonoBehaviour
    {
        public Action send;

        public void Update()
        {
            UnityEngine.Object.Destroy(gameObject);
            send();
        }
    }
}
