/*
 * Tracks play time and feeds live status to the in-game HUD. passedTime adds the time since init
 * or reset to savedTime, which a loaded archive sets, so a resumed game keeps counting from its
 * saved total. Each loop, while a game is on, it writes either kill counts or run distance to the
 * HUD depending on the game mode, and recordKill sends deaths to the kill board. KillRecord is a
 * plain holder of one kill's parties, weapon and death type.
 */
using Asserts.scripts.gameScript.gameObject;
using Game.Script.GameObject.Weapon;
using Game.Script.UI;
using gameScript.manager;
using UnityEngine;

namespace Asserts.scripts.gameScript.manager
{
    public class KillRecord
    {
        public BaseEntity beKilled;
        public DeadType deadType;
        public BaseEntity killer;
        public BaseWeapon usedWeapon;

        public KillRecord(BaseEntity killer, BaseWeapon usedWeapon, BaseEntity beKilled, DeadType deadType)
        {
            this.killer = killer;
            this.usedWeapon = usedWeapon;
            this.beKilled = beKilled;
            this.deadType = deadType;
        }
    }

    public class StatusManager : BaseManager
    {
        private float initTime;

        public float savedTime;

        public StatusManager()
        {
        }

        /// <summary>
        /// Example: initTime 10, Time.time 70 and savedTime 300 give 360 seconds.
        /// </summary>
        public float passedTime => Time.time - initTime + savedTime;

        public override void init()
        {
            initTime = Time.time;
        }

        public override void loop()
        {
            if (gameManager.isInGame())
            {
                // Modes other than these two update nothing.
                if (gameManager.gameMode == GameMode.BATTLEGROUND)
                {
                    UiManager.getInGameUI().gameState.updateKillState(EnemyManager.restEnemy,
                        EnemyManager.playerKilledEnemy);
                }
                else if (gameManager.gameMode == GameMode.RUNNING)
                {
                    UiManager.getInGameUI().gameState.updateScore(RaceTrackManager.runDistance);
                }
            }
        }

        public override bool needLoop()
        {
            return true;
        }

        public override void reset()
        {
            // Only the start time restarts; savedTime is kept, so passedTime after a reset still
            // includes the loaded total.
            initTime = Time.time;
        }

        #region 击杀记录

        /// <summary>
        /// beKilled is the victim; only Combat and Gun deaths credit a killer, Drop and Stuck are
        /// shown as suicides.
        /// </summary>
        public void recordKill(BaseEntity killer, BaseEntity beKilled, BaseWeapon weapon, DeadType deadType)
        {
            if (gameManager.isInGame())
            {
                var board = gameManager.UiManager.getInGameUI().killBoard;
                if (deadType == DeadType.Combat || deadType == DeadType.Gun)
                {
                    board.pushKillMsg(killer, beKilled, weapon, deadType);

                    // The kill tip shows only for kills by the player.
                    if (killer is Player)
                    {
                        gameManager.UiManager.getInGameUI().killTip.setTip(beKilled.showName);
                    }
                }
                else if (deadType == DeadType.Drop || deadType == DeadType.Stuck)
                {
                    board.pushSuicideMsg(beKilled);
                }
            }
        }

        #endregion
    }
}
