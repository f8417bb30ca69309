/*
 * Holds the puzzle map currently in play and, on reset, destroys its GameObject and drops the
 * reference; other code sets map.
 */
using System;
using System.Xml.Serialization;
using Asserts.scripts.gameScript.manager;
using Asserts.scripts.gameScript.manager.archive;
using gameScript.manager;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


namespace Asserts.scripts.gameScript.manager
{
    public class PuzzleManager : BaseManager
    {
        [HideInInspector] public BasePuzzleMap map = null;

        public override void init()
        {
        }

        public override void loop()
        {
        }

        public override bool needLoop()
        {
            return false;
        }

        public override void reset()
        {
            // Unity's bool check is false for a missing or destroyed map, so a reset with no map
            // does nothing.
            if (map)
            {
                Destroy(map.gameObject);
            }

            map = null;
        }
    }
}
