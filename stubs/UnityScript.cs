// Stand-in for the engine's script runtime (UnityScript.Lang): the growable Array that the game's
// scripts call.
using System.Collections;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly ArrayList items = new ArrayList();
        public int length { get { return items.Count; } }
        public object this[int index] { get { return items[index]; } set { items[index] = value; } }
        public void push(object value) { items.Add(value); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
    }
}
