// Stand-in for Unity's script attributes (editor hints here).
using System;

namespace UnityEngine
{
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

    public class ExecuteInEditMode : Attribute { }

    public class HideInInspector : Attribute { }

}
