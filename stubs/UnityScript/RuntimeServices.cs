// Stand-in for Boo's Boo.Lang.Runtime.RuntimeServices: the dynamic operators that compiled UnityScript calls.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // + with a string operand concatenates
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;

        public static object Coerce(object value, Type toType) =>
            value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);

        // a destroyed engine object equals null, as UnityEngine.Object's == says
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == rhs) return true;
            if (lhs == null) return rhs is UnityEngine.Object r && r == null;
            if (rhs == null) return lhs is UnityEngine.Object l && l == null;
            return lhs.Equals(rhs);
        }
    }
}
