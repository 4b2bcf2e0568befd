// Stand-in for UnityScript's UnityScript.Lang.UnityBuiltins (parseInt, parseFloat) and UnityRuntimeServices (the enumeration helpers of compiled for-in loops).
using System.Collections;
using System.Globalization;

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(string value) => int.Parse(value, CultureInfo.InvariantCulture);
        public static int parseInt(int value) => value;
        public static int parseInt(float value) => (int)value;

        public static float parseFloat(int value) => value;
    }

    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).GetEnumerator();

        // UnityScript writes a changed loop variable back into arrays of value types; the loops here walk Transforms, which need nothing
        public static void Update(IEnumerator e, object newValue) { }
    }
}
