/*
 * Serializable mutable key-value pair whose public fields can be reassigned after construction.
 */
using UnityEngine;

namespace Asserts.scripts.gameScript.manager
{
    [System.Serializable]
    public class SimplePair<Key,Value>
    {
        public Key key;
        public Value value;
        public SimplePair(Key key, Value value) {
            this.key = key;
            this.value = value;
        }
    }
}
