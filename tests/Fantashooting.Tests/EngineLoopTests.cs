using UnityEngine;
using Xunit;

public class EngineLoopTests
{
    [Fact]
    public void DelObjNoSonRemovesItsObjectOnlyOnceItHasNoChildren()
    {
        EngineHost.DefineScene("EngineLoopTests", () =>
        {
            var holder = new GameObject("holder");
            new GameObject("son").transform.parent = holder.transform;
            holder.AddComponent(typeof(DelObjNoSon));
        });
        EngineHost.Start("EngineLoopTests");
        GameObject kept = GameObject.Find("holder");
        EngineHost.Run(4);
        Assert.True(kept != null);
        Object.Destroy(GameObject.Find("son"));
        EngineHost.Run(4);
        Assert.True(kept == null);
    }
}
