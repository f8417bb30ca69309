using System.Collections.Generic;
using DefaultNamespace;
using DefaultNamespace.shootGame;
using Game.Script.GameObject.Weapon.OneShootGun;
using Game.Script.UI.InGameMenuUI;
using Game.Script.UI.result;
using gameScript.manager;
using UnityEngine;
using RenteTec.@extension;

namespace Asserts.scripts.gameScript.manager
{
    /// <summary>
    /// Shooting practice: holds the twenty levels and runs one at a time, from raising its stage to
    /// the result panel in the menu.
    /// </summary>
    public class TrainLevelManager : BaseManager
    {
        /// <summary>
        /// Parent of every stage item; set in the scene.
        /// </summary>
        public Transform levelRoot;

        public List<BaseLevel> levels;

        public TrainLevelState state { get; private set; }

        /// <summary>
        /// The player's shots before the level began, so the level's own shots can be counted.
        /// </summary>
        private int shootCountBefore;

        /// <summary>
        /// Where the menu camera stands; CreateLevelMovie flies it away to the player's camera.
        /// </summary>
        private Vector3 menuCameraPosition;
        private Quaternion menuCameraRotation;

        public override void init()
        {
            levels = new List<BaseLevel>
            {
                new Level1(), new Level2(), new Level3(), new Level4(), new Level5(),
                new Level6(), new Level7(), new Level8(), new Level9(), new Level10(),
                new Level11(), new Level12(), new Level13(), new Level14(), new Level15(),
                new Level16(), new Level17(), new Level18(), new Level19(), new Level20()
            };
            // levelIndex is the level's number, so Level1 has 1.
            for (var i = 0; i < levels.Count; i++)
            {
                levels[i].levelIndex = i + 1;
            }

            state = TrainLevelState.NO_LEVEL;
        }

        public override void loop()
        {
        }

        public override bool needLoop()
        {
            return false;
        }

        /// <summary>
        /// Ends a level still on stage (the player died in it): its items go, and the menu camera
        /// goes back where createLevel found it.
        /// </summary>
        public override void reset()
        {
            if (state == TrainLevelState.NO_LEVEL)
            {
                return;
            }

            levelRoot.removeAllChild();
            var menuCamera = menuCameraTransform();
            menuCamera.position = menuCameraPosition;
            menuCamera.rotation = menuCameraRotation;
            state = TrainLevelState.NO_LEVEL;
        }

        /// <summary>
        /// index counts from 0. Ignored while another level is still on stage.
        /// </summary>
        public void createLevel(int index)
        {
            if (state != TrainLevelState.NO_LEVEL)
            {
                return;
            }

            state = TrainLevelState.IN_CREATING;
            var level = levels[index];
            var status = PlayerManager.player.comStatus;
            shootCountBefore = status.hitCount + status.notHitCount;

            level.init(() => { state = TrainLevelState.IN_USE; },
                () => { useOver(level); },
                () => { state = TrainLevelState.NO_LEVEL; });
            level.startCreate();

            var menuCamera = menuCameraTransform();
            menuCameraPosition = menuCamera.position;
            menuCameraRotation = menuCamera.rotation;
            // Ends in GameManager.createLevelOver, which gives the player control.
            MovieManager.loadMovie(new CreateLevelMovie());
        }

        /// <summary>
        /// The level passed or failed; it sinks its stage by itself. The player's camera flies back
        /// to the menu camera, then the menu comes back with the result.
        /// </summary>
        private void useOver(BaseLevel level)
        {
            state = TrainLevelState.IN_DESTROY;
            var player = PlayerManager.player;
            // The game state stays in game, and the player's loops read the in-game UI only while
            // control is on.
            player.canControl = false;
            var snipper = player.comWeapon.currentWeapon() as BaseSnipper;
            if (snipper != null)
            {
                snipper.quitSnipperMode(true);
            }

            var playerCamera = player.comCamera.workCamera;
            var playerCameraPosition = playerCamera.transform.position;
            var playerCameraRotation = playerCamera.transform.rotation;
            var menuCamera = menuCameraTransform();
            menuCamera.position = menuCameraPosition;
            menuCamera.rotation = menuCameraRotation;

            MovieManager.loadMovie(new SwitchCameraMovie(playerCamera, menuCamera.getComponentEx<Camera>(), 2, () =>
            {
                // The player's camera goes back where it was, closed, as after startGame.
                playerCamera.transform.position = playerCameraPosition;
                playerCamera.transform.rotation = playerCameraRotation;

                // Counted here, after the last shot has been recorded.
                if (level.pass)
                {
                    level.record(countStar(level));
                }

                var menu = UiManager.switchUI("InGameMenuUI").getComponentEx<InGameMenuUI>();
                menu.openAnime(() =>
                {
                    menu.openResultLevel(null);
                    UiManager.currentUI.getComponentEx<ResultUI>().initData(level);
                });
            }));
        }

        /// <summary>
        /// 3 stars less one for each missed shot, at least 1: e.g. 2 targets in 3 shots give 2.
        /// </summary>
        private int countStar(BaseLevel level)
        {
            var status = PlayerManager.player.comStatus;
            var shootCount = status.hitCount + status.notHitCount - shootCountBefore;
            var missCount = shootCount - level.currentDestoryCount;
            return Mathf.Clamp(3 - missCount, 1, 3);
        }

        private Transform menuCameraTransform()
        {
            return MovieManager.cameraRoot.getChildByName("ingameMenu");
        }
    }
}
