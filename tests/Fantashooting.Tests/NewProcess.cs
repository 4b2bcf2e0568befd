// The tests share one process: before a test starts the game again, the game's statics that a run changes go back to what a new process has.
static class NewProcess
{
    internal static void Reset()
    {
        ButtonTouch.lockTouch = false;
        ChinaMobileTool.tableCommodity.Clear();
        SoundManager.vol_music = SoundManager.vol_sound = 0.8f;
        MISSIONINFO.choose_mission = null;
        PLAYERUP.list.Clear();
        ManagerRate.rate_count = ManagerRate.rate = 0;
    }
}
