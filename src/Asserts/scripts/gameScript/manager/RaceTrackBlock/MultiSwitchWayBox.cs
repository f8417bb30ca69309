using System.Collections.Generic;
using Game.Script.Util;
using UnityEngine;

namespace Asserts.scripts.gameScript.manager.RaceTrackBlock
{
    public class MultiSwitchWayBox : BaseBlock
    {
        public MultiSwitchWayBox(RaceTrackManager rM) : base(rM)
        {
        }

        public override int occurrenceRate
        {
            // At least 5, one more every 30 blocks, capped at 50 from block 1350.
            get { return Mathf.Clamp(5 + blockIndex / 30, 5, 50); }
        }


        public override Vector3 create(List<GameObject> allBlocks)
        {
            // Between 3 and 9 boxes, since the maximum is left out.
            int count = Random.Range(3, 10),
                i = count;
            Vector3[] directions = {Vector3.left, Vector3.right};
            int directionIndex = Random.Range(0, directions.Length);
            var toDirection = Vector3.zero;
            // Each box shifts one more box width sideways in the same direction, making a row.
            while (i-- > 0)
            {
                GameObject box1 = createSimpleBlock("WoodenBox_old1", true, false, false, true,
                    allBlocks);
                box1.transform.position += toDirection + directions[directionIndex] * XWidth;
                toDirection += directions[directionIndex] * XWidth;
            }

            // The next block continues one step forward from the last box, as after SwitchWayBox.
            return Vector3.forward * XWidth + toDirection;
        }
    }
}
