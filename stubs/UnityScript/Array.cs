// Stand-in for UnityScript's UnityScript.Lang.Array: a growable list of objects.
using System.Collections;

namespace UnityScript.Lang
{
    public class Array : CollectionBase
    {
        public int length => Count;

        public object this[int index] { get => InnerList[index]; set => InnerList[index] = value; }

        public void Add(object value) => InnerList.Add(value);

        // returns the new length
        public int Push(object value) { InnerList.Add(value); return Count; }

        public int push(object value) => Push(value);
    }
}
