// Puts values into a text's places {0}, {1}, ...
public class ColdText
{
    /// <summary>
    /// Each int is boxed to object so string.Format fills {0}, {1}, ... in order: Combine("{0} of
    /// {1}", 3, 5) gives "3 of 5".
    /// </summary>
    public static string Combine(string text, params int[] values) => string.Format(text, System.Array.ConvertAll(values, v => (object)v));

    public static string Combine(string text, params float[] values) => string.Format(text, System.Array.ConvertAll(values, v => (object)v));

    public static string Combine(string text, params string[] values) => string.Format(text, values);
}
