/// <summary>
/// Runs one level-selection screen built from the LevelAI entries in level_ai, publishing the
/// latest awakened instance through the static self. OpenLevel enables every entry, and Trigger
/// hands the chosen entry's level to ManagerStage and disables all their colliders. FadeOut fades
/// every entry. Each Destroy call is counted, and when the count reaches the array length,
/// ManagerStage.self.GoBegin runs and this component removes itself.
/// </summary>
[System.Serializable]
public class ManagerLevel : UnityEngine.MonoBehaviour {
    public LevelAI[] level_ai;

    [System.NonSerialized]
    public static ManagerLevel self;
    private int destroy_count;

    public virtual void Awake() {
        self = this;
    }

    public virtual void Start() {
    }

    public virtual void Update() {
    }

    public virtual void OpenLevel() {
        for (int i = 0; i < level_ai.Length; i++)
            level_ai[i].Enable();
    }

    public virtual void Trigger(LevelAI ai) {
        ManagerStage.self.level = ai.level;
        for (int i = 0; i < level_ai.Length; i++)
            level_ai[i].collider.enabled = false;
    }

    public virtual void FadeOut() {
        for (int i = 0; i < level_ai.Length; i++)
            level_ai[i].FadeOut();
    }

    public virtual void Destroy(LevelAI ai) {
        destroy_count++;
        // Calls are counted, not distinct entries: with 3 entries, any third call ends the screen,
        // even if one entry reported twice.
        if (destroy_count >= level_ai.Length) {
             ManagerStage.self.GoBegin();
             UnityEngine.Object.Destroy(this);
        }
    }

    public virtual void Main() {
    }
}
