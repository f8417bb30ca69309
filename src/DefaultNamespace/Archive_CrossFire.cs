/*
 * Snapshot of a player's progress for saving. collectData reads money, destroy count, elapsed
 * time, owned weapon IDs joined with '&' and each training level's data from the running game, and
 * releaseData writes them back. The public fields are what the XML converter stores. Both methods
 * need GameManager.instance and a live player.
 */
using System;
using Asserts.scripts.gameScript.manager;
using Asserts.scripts.gameScript.manager.archive;
using Asserts.scripts.RenteTec.util;
using Game.Script.GameObject.Weapon;
using gameScript.manager;
using UnityEngine;

namespace DefaultNamespace
{
    [Serializable]
    public class Archive_CrossFire : BaseArchive
    {
        public int money;
        public int destroyCount;
        public float passedTime;
        public string weaponString;
        public BaseLevel.LevelData[] levelDatas;

        public Archive_CrossFire()
        {
        }

        public override void collectData()
        {
            var player = GameManager.instance.PlayerManager.player;
            money = player.comPack.money;
            destroyCount = player.comStatus.destructiveCount;
            passedTime = GameManager.instance.StatusManager.passedTime;

            var weaponIds = player.comPack.weapons.ConvertAll(i => i.getID()).ToArray();
            weaponString = string.Join("&", weaponIds);


            levelDatas = GameManager.instance.TrainLevelManager.levels.ConvertAll(i => i.toBean()).ToArray();
        }

        public override void releaseData()
        {
            var player = GameManager.instance.PlayerManager.player;
            player.comPack.money = money;
            player.comStatus.destructiveCount = destroyCount;

            // Setting savedTime makes StatusManager.passedTime resume from the stored total; its
            // start time is not touched here.
            GameManager.instance.StatusManager.savedTime = passedTime;

            // An empty string means no weapons were saved; splitting it would give one blank ID.
            if (!string.IsNullOrEmpty(weaponString))
            {
                var strs = weaponString.Split('&');
                foreach (var id in strs)
                {
                    // addWeapon is called once per saved ID, in saved order.
                    player.comPack.addWeapon(GameManager.instance.DataManager.IDToWeaponData(id));
                }
            }


            if (levelDatas != null)
            {
                // A save from fewer levels fills only the levels it has.
                for (var i = 0; i < GameManager.instance.TrainLevelManager.levels.Count && i < levelDatas.Length; i++)
                {
                    GameManager.instance.TrainLevelManager.levels[i].fromBean(levelDatas[i]);
                }
            }
        }
    }
}
