using System;
using System.IO;
using System.Reflection;
using Xunit;
using Xunit.Sdk;

// A test fails when the game logs an exception while it runs: the engine stand-in logs an exception in a script and goes on, as Unity does.
[assembly: NewProcess.NoExceptionLogged]

// The tests share one process: before a test starts the game again, the game's statics that a run changes go back to what a new process has.
static class NewProcess
{
    /// <summary>
    /// Each line puts back a static that a run changes; the volumes go to 0.8, which the slider
    /// test measures from.
    /// </summary>
    internal static void Reset()
    {
        ButtonTouch.lockTouch = false;
        ChinaMobileTool.tableCommodity.Clear();
        SoundManager.vol_music = SoundManager.vol_sound = 0.8f;
        MISSIONINFO.choose_mission = null;
        ManagerLobby.firstState = EM_LobbyState.role;
        PLAYERUP.list.Clear();
        ManagerRate.rate_count = ManagerRate.rate = 0;
        EnemyAI.Release();
        ManagerObjPool.Release();
    }

    // What the game prints while a test runs is kept beside the console; an exception that the engine logged fails the test.
    internal sealed class NoExceptionLogged : BeforeAfterTestAttribute
    {
        TextWriter console;
        StringWriter log;

        public override void Before(MethodInfo test)
        {
            console = Console.Out;
            log = new StringWriter();
            // Output still reaches the console while a copy is kept for the check.
            Console.SetOut(new Tee(console, log));
        }

        public override void After(MethodInfo test)
        {
            // The console is restored before the assertion, so a failure does not leave the Tee in
            // place.
            Console.SetOut(console);
            // Matches "Error: " then a type name ending in Exception, e.g. "Error:
            // NullReferenceException"; \S+ needs at least one character before "Exception".
            Assert.DoesNotMatch(@"Error: \S+Exception", log.ToString());
        }
    }

    sealed class Tee : TextWriter
    {
        readonly TextWriter a, b;
        public Tee(TextWriter a, TextWriter b) { this.a = a; this.b = b; }
        public override System.Text.Encoding Encoding => a.Encoding;
        /// <summary>
        /// The base TextWriter routes its other writes through these two, so both writers get
        /// everything.
        /// </summary>
        public override void Write(char value) { a.Write(value); b.Write(value); }
        public override void Write(string value) { a.Write(value); b.Write(value); }
    }
}
