/*
 * Builds an endless track while running. loop counts calls, and on every eleventh call, if a game
 * is on and the player is within 30 units of the spot where the next block goes, it picks a block
 * type by weighted random choice and creates it. Each created block returns an offset that moves
 * that spot forward, and blockIndex counts the blocks and doubles as the run distance. Separately,
 * every 121st call removes blocks more than 100 units from the player. startCreateMap and
 * stopCreateMap switch creation on and off; reset destroys all blocks and zeroes the counters.
 */
using System.Collections.Generic;
using System.Linq;
using Asserts.scripts.gameScript.manager.RaceTrackBlock;
using gameScript.manager;
using UnityEngine;

namespace Asserts.scripts.gameScript.manager
{
    public class RaceTrackManager : BaseManager
    {
        private int createSpeed = 10;
        private int destroyDetectTime = 120;
        private int destroyDistance = 100;
        private int destroyDetectTimeCache;
        private bool inCreating;

        private List<GameObject> allBlocks = new List<GameObject>();
        private int createSpeedCache;
        public int blockIndex { get; private set; }

        public Vector3 startPosition { get; private set; }

        public Vector3 extraSpace { get; private set; }

        private List<BaseBlock> blocks;

        public RaceTrackManager()
        {
        }

        public float runDistance => blockIndex;

        public override void init()
        {
            // The block types every creation draws from; each is built with this manager.
            var raceTrackBlocks = new BaseBlock[]
            {
                new MoveBox(this),
                new FakeRoad(this),
                new EnemyBox(this),
                new ObstacleBox3(this),
                new ObstacleBox2(this),
                new ObstacleBox(this),
                new MultiSwitchWayBox(this),
                new SwitchWayBox(this),
                new SpaceExplosionBox(this),
                new ExplosionBox(this)
            };
            blocks = raceTrackBlocks.ToList();
        }


        public override void loop()
        {
            if (inCreating)
            {
                createSpeedCache++;
                // With createSpeed 10 the counter fires at 11 and resets to 0, so creation is
                // tried once every 11 calls.
                if (createSpeedCache > createSpeed)
                {
                    createSpeedCache = 0;
                    if (gameManager.isInGame())
                    {
                        // startPosition + extraSpace is where the next block goes; blocks are
                        // added only while the player is within 30 units of it, keeping the track
                        // just ahead.
                        if (gameManager.PlayerManager.player &&
                            Vector3.Distance(startPosition + extraSpace,
                                gameManager.PlayerManager.player.transform.position) < 30)
                        {
                            createRandomBlock();
                            blockIndex++;
                        }
                    }
                }
            }

            destroyDetectTimeCache++;
            if (destroyDetectTimeCache > destroyDetectTime)
            {
                destoryDetect();
                destroyDetectTimeCache = 0;
            }
        }

        private void destoryDetect()
        {
            if (gameManager.isInGame())
            {
                if (gameManager.PlayerManager.player)
                {
                    var needDestroyBlocks = allBlocks.FindAll(i =>
                    {
                        if (i)
                        {
                            return Vector3.Distance(i.transform.position,
                                gameManager.PlayerManager.player.transform.position) > destroyDistance;
                        }

                        return false;
                    });

                    // Removing from allBlocks here is fine because the loop walks the separate
                    // list FindAll returned.
                    needDestroyBlocks.ForEach(i =>
                    {
                        Object.Destroy(i);
                        allBlocks.Remove(i);
                    });
                }
            }
        }


        private void createRandomBlock()
        {
            // Fresh pairs each call, so the running sums below never change the blocks' own
            // occurrenceRate.
            var list = blocks.ConvertAll(i => new SimplePair<BaseBlock, int>(i, i.occurrenceRate));
            //升序排列
            list.Sort((i1, i2) => i1.value - i2.value);

            //1 + 100 + 200 + 1000  100
            for (var i = 1; i < list.Count; i++)
            {
                list[i].value += list[i - 1].value;
            }

            // Random.Range with ints excludes the maximum. Example: rates 1, 100, 200, 1000 become
            // running sums 1, 101, 301, 1301; index falls in 0..1300, and 150 is first below 301,
            // picking the rate-200 block, whose chance is 200/1301.
            var index = Random.Range(0, list[list.Count - 1].value);

            for (var i = 0; i < list.Count; i++)
            {
                if (index < list[i].value)
                {
                    var space = list[i].key.create(allBlocks);
                    extraSpace += space;
                    break;
                }
            }
        }

        public override bool needLoop()
        {
            return true;
        }

        public override void reset()
        {
            allBlocks.ForEach(i =>
            {
                if (i)
                {
                    Object.Destroy(i);
                }
            });
            allBlocks.Clear();

            blockIndex = 0;
            extraSpace = Vector3.zero;
            inCreating = false;
            createSpeedCache = 0;
        }

        public void startCreateMap(Vector3 v)
        {
            startPosition = v;

            inCreating = true;
        }

        public void stopCreateMap()
        {
            inCreating = false;
        }
    }
}
