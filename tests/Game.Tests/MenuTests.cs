/*
 * Drives the game from the title into the in-game menu and checks each menu entry by reading scene
 * objects by path after fixed numbers of frames. The inputs and checks come from GameTest: clicks
 * and frame steps go in, and `noErrors` closes each test. `startGame` is the shared entry: it
 * clicks the title's start item and waits 300 frames, and the menu asserts assume the camera
 * flight and slide-in are done by then. The save tests write PlayerPrefs and copy the prefs file.
 * They then point the next run at the copy and reset the engine, so the second start reads back
 * what the first one saved.
 */
using System;
using System.IO;
using System.Linq;
using gameScript.manager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class MenuTests : GameTest
    {
        /// <summary>
        /// Path prefix of the in-game menu panel; its buttons (shop, save, set, ranking and so on)
        /// are children reached by appending their names.
        /// </summary>
        private const string Menu = "UIRoot/InGameMenuUI_game/";
        /// <summary>
        /// Expression-bodied, so `GameManager.instance` is read again on every use; after
        /// `Engine.Reset` in the save test these point at the new run's manager and player, not the
        /// old ones.
        /// </summary>
        private static GameManager game => GameManager.instance;
        private static Player player => game.PlayerManager.player;

        /// <summary>From the title: waits `before` frames, clicks the centre item (start), then lets the menu and level select come in.</summary>
        private void startGame(int before = 5)
        {
            start();
            frames(before);
            click("UIRoot/StartUI2_game/buttonRoot/viewSwitch/startMenuItem(Clone)#0");
            // 300 frames cover the camera flight and the menu and level select sliding in; at 50
            // frames a second (a 1000-frame title leg is 20 s), that is 6 s.
            frames(300);
        }

        private static string text(string path) => find<Text>(path).text;

        /// <summary>
        /// `find` reports an unresolved path by throwing ArgumentException. Catching it lets a
        /// destroyed panel read as not shown, and a present but inactive one also reads false
        /// through `activeInHierarchy`.
        /// </summary>
        private static bool shown(string path)
        {
            try { return find(path).activeInHierarchy; }
            catch (ArgumentException) { return false; }
        }

        /// <summary>
        /// Title first, then message, the order the expected arrays in the free money, ranking and
        /// save tests are written in.
        /// </summary>
        private static string[] popUp() => new[] { text("UIRoot/PopUpTipUI_game/tip"), text("UIRoot/PopUpTipUI_game/msg") };

        [Fact]
        public void M1_start_game_flies_to_the_menu_and_readies_the_player()
        {
            startGame();
            var menuCam = find<Camera>("Movie/cameras/ingameMenu");
            Assert.True(menuCam.enabled);
            Assert.False(find<Camera>("Movie/cameras/point1").enabled);
            // The flying title camera (point1) has been handed over: its own Camera is off and the
            // menu camera, now at point1's position within 1e-3, renders. The vignette is also
            // brought down to zero.
            Assert.True(Vector3.Distance(menuCam.transform.position, find("Movie/cameras/point1").transform.position) < 1e-3f);
            Assert.Equal(0f, find<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>("Movie/cameras/point1").intensity);
            Assert.NotNull(find("UIRoot/SelectLevelUI_game"));
            // 410 and -330 are the resting local heights of the top and bottom menu buttons once
            // the slide-in has finished, compared to 3 decimals.
            Assert.Equal(410f, find(Menu + "selectLevel").transform.localPosition.y, 3);
            Assert.Equal(-330f, find(Menu + "save").transform.localPosition.y, 3);
            // The player is parked for the menu with its first-person camera off and no control;
            // these stay off until a level is started.
            Assert.Equal(new Vector3(22, -0.8f, -5), player.transform.position);
            Assert.Equal(270f, player.transform.eulerAngles.y, 3);
            Assert.False(player.comCamera.workCamera.enabled);
            Assert.False(player.canControl);
            Assert.Equal(0.1f, game.SoundManager.bgmSource.volume);
            noErrors();
        }

        [Fact]
        public void M1_a_late_click_still_flies_straight_to_the_menu_camera()
        {
            // The title loop's 20 s leg ends during this flight; stop() must end the loop so it cannot take the camera back.
            start();
            // 960 frames is 19.2 s, so the title's 20 s leg runs out 40 frames after the click,
            // between the fourth and fifth distance sample below.
            frames(960);
            click("UIRoot/StartUI2_game/buttonRoot/viewSwitch/startMenuItem(Clone)#0");
            var camera = find("Movie/cameras/point1").transform;
            var target = find("Movie/cameras/ingameMenu").transform.position;
            var last = float.MaxValue;
            // Samples the camera's distance to the menu camera every 10 frames for 100 frames. The
            // distance must never grow; a loop still running would pull the camera toward its next
            // point and fail the check with the frame count in the message.
            for (var i = 0; i < 10; i++)
            {
                frames(10);
                var d = Vector3.Distance(camera.position, target);
                Assert.True(d <= last, $"frame {10 * i + 10}: {d} > {last}");
                last = d;
            }
            // 500 frames after the click in all, the camera must have arrived at the target.
            frames(400);
            Assert.True(Vector3.Distance(target, camera.position) < 1e-3f);
        }

        [Fact]
        public void M1_a_menu_button_clicked_while_the_menu_slides_in_keeps_the_movie_going()
        {
            start();
            frames(5);
            click("UIRoot/StartUI2_game/buttonRoot/viewSwitch/startMenuItem(Clone)#0");
            // 110 frames in, the menu is still sliding in. A click on freeMoney at this point must
            // not stop the movie before the level select shows.
            frames(110);
            click(Menu + "freeMoney");
            frames(200);
            Assert.True(shown("UIRoot/SelectLevelUI_game"));
            noErrors();
        }

        [Fact]
        public void M2_level_select_pages_unlocks_and_shows_stars()
        {
            startGame();
            var levels = game.TrainLevelManager.levels;
            // `record` takes a star count; the second call to level 2 with 1 star must leave its
            // best at 3, which the star count below confirms.
            levels[0].record(2);
            levels[1].record(3);
            levels[1].record(1); // the best is kept
            const string root = "UIRoot/SelectLevelUI_game/";
            // Path of the k-th level slot on the page currently shown.
            string level(int k) => root + "levelRoot/oneLevel(Clone)#" + k;
            // One right arrow shows the second page of ten, Level11 to Level20. Its first slot has
            // no Button component, so it is locked.
            click(root + "rightArrow");
            frames(60);
            Assert.Equal("Level11", text(level(0) + "/levelName"));
            Assert.Equal("Level20", text(level(9) + "/levelName"));
            Assert.Null(find(level(0) + "/levelButton").GetComponent<Button>());
            click(root + "rightArrow"); // the pages wrap
            frames(60);
            Assert.Equal("Level1", text(level(0) + "/levelName"));
            // Exactly ten slots after two page turns: each turn replaces the page's slots rather
            // than adding to them.
            Assert.Equal(10, find(root + "levelRoot").transform.childCount);
            int stars(int k) => find(level(k) + "/star").transform.childCount;
            // Star children match each level's best record. A level opens once the level before it
            // has a record: level 3 (index 2) has a Button because level 2 was played. Level 4 has
            // none and is tinted grey instead of white.
            Assert.Equal(new[] { 2, 3, 0, 0 }, new[] { stars(0), stars(1), stars(2), stars(3) });
            Assert.NotNull(find(level(2) + "/levelButton").GetComponent<Button>());
            Assert.Null(find(level(3) + "/levelButton").GetComponent<Button>());
            Assert.Equal(Color.gray, find<RawImage>(level(3) + "/levelButton").color);
            Assert.Equal(Color.white, find<RawImage>(level(2) + "/levelButton").color);
            noErrors();
        }

        [Fact]
        public void M3_shop_gives_M82A1_browses_buys_above_the_price_and_equips()
        {
            startGame();
            const string shop = "UIRoot/ShopUI_game/";
            const string buy = shop + "weaponStatus/buyButton";
            click(Menu + "shop");
            frames(60);
            // Opening the shop puts the free M82A1 in the pack and shows it as equipped with its
            // buy button disabled.
            Assert.Equal(new[] { "M82A1" }, player.comPack.weapons.Select(w => w.getID()));
            Assert.Equal("equipped", text(buy + "/moneyText"));
            Assert.False(find<Button>(buy).enabled);
            click(shop + "rightArrow");
            frames(60);
            Assert.Equal("TAC_50", text(shop + "weaponStatus/weaponName"));
            Assert.Equal("3000", text(buy + "/moneyText"));
            // Buying needs money strictly above the price: with exactly 3000 the click changes
            // neither the label nor the money.
            player.comPack.money = 3000;
            click(buy); // money equal to the price is not enough
            Assert.Equal("3000", text(buy + "/moneyText"));
            Assert.Equal(3000, player.comPack.money);
            player.comPack.money = 3001;
            // With 3001 the buy goes through and leaves 1, shown in playerMoney.
            click(buy);
            Assert.Equal("purchased", text(buy + "/moneyText"));
            Assert.Equal("1", text(shop + "playerMoney"));
            // A second click on a purchased weapon equips it. It replaces the held one rather than
            // adding a slot, so `weaponCount` stays 1 and the TAC_50 model is cloned under the
            // player.
            click(buy);
            Assert.Equal("equipped", text(buy + "/moneyText"));
            Assert.Equal("TAC_50", player.comWeapon.currentWeapon().getID());
            Assert.Equal(1, player.comWeapon.weaponCount);
            var model = player.comWeapon.currentWeapon().weaponModel;
            Assert.True(model.name == "TAC_50(Clone)" && model.IsChildOf(player.transform));
            // `Select` is lazy: the three clicks run only when `Assert.Equal` enumerates `names`,
            // and enumerating it a second time would click three more times.
            var names = Enumerable.Range(0, 3).Select(i =>
            {
                click(shop + "rightArrow");
                frames(60);
                return text(shop + "weaponStatus/weaponName");
            });
            // With TAC_50 already shown, three more turns give SG08, Barrett and M82A1, so the
            // shop cycles through four weapons.
            Assert.Equal(new[] { "SG08", "Barrett", "M82A1" }, names); // the arrows wrap
            noErrors();
        }

        [Fact]
        public void M4_achievement_shows_money_count_time_and_title_by_band()
        {
            // 325 waited frames plus `startGame`'s 300 make 625 frames, 12.5 s at 50 frames a
            // second, which the panel prints as 12.50S.
            startGame(325); // opened after 12.5 s of play
            player.comPack.money = 120;
            // `ToArray` runs the clicks here, in order. The counts straddle the bands: under 10 is
            // rookie, 10 to 39 beginner, 40 to 99 master, and 100 or more god.
            var titles = new[] { 9, 10, 39, 40, 99, 100 }.Select(count =>
            {
                player.comStatus.destructiveCount = count;
                click(Menu + "achievement");
                if (count == 9)
                {
                    Assert.Equal("12.50S", text("UIRoot/AchievementUI_game/playedTime"));
                    Assert.Equal("120", text("UIRoot/AchievementUI_game/money"));
                }
                Assert.Equal(count + "", text("UIRoot/AchievementUI_game/destroyCount"));
                var title = text("UIRoot/AchievementUI_game/title");
                // Each round leaves for the shop and waits 30 frames before the next achievement
                // click reads the new count.
                click(Menu + "shop");
                frames(30);
                return title;
            }).ToArray();
            Assert.Equal(new[] { "rookie", "beginner", "beginner", "master", "master", "god" }, titles);
            noErrors();
        }

        [Fact]
        public void M5_settings_from_the_menu_set_volume_and_sensitivity()
        {
            startGame();
            click(Menu + "set");
            frames(30);
            Assert.Equal("Set", text("UIRoot/SetUI2_game/title"));
            // The host's `value` command sets a scrollbar's value. The volume bar feeds
            // `AudioListener.volume` directly, and the sensitivity bar gives `camSpeedMulti` as
            // 0.5 plus the bar, here 0.5 + 0.2 = 0.7.
            Host.Program.Run("value UIRoot/SetUI2_game/volumeBar 0.3");
            Host.Program.Run("value UIRoot/SetUI2_game/mouseSpeedBar 0.2");
            Assert.Equal(0.3f, AudioListener.volume);
            Assert.Equal(0.7f, game.DataManager.camSpeedMulti, 5);
            click("UIRoot/SetUI2_game/closeButton");
            frames(30);
            Assert.False(shown("UIRoot/SetUI2_game"));
            noErrors();
        }

        [Fact]
        public void M6_M7_free_money_and_ranking_have_no_service_here()
        {
            startGame();
            click(Menu + "freeMoney");
            frames(20);
            // With no service behind it, free money only raises a tip and leaves the money at 0.
            Assert.Equal(new[] { "tip", "can't use now" }, popUp());
            Assert.Equal(0, player.comPack.money);
            click("UIRoot/PopUpTipUI_game/okButton");
            frames(20);
            Assert.False(shown("UIRoot/PopUpTipUI_game"));
            // The tip is closed first, so the ranking tip is a fresh pop-up rather than the
            // previous one.
            click(Menu + "ranking");
            frames(20);
            Assert.Equal(new[] { "tip", "You can't view the ranking currently." }, popUp());
            noErrors();
        }

        [Fact]
        public void M8_save_goes_to_PlayerPrefs_and_the_next_start_loads_it()
        {
            startGame();
            click(Menu + "shop"); // the free M82A1 goes into the pack
            frames(60);
            player.comPack.money = 777;
            player.comStatus.destructiveCount = 12;
            game.TrainLevelManager.levels[0].record(3);
            // Play time at the moment of saving; the loaded run must report at least this much.
            var time = game.StatusManager.passedTime;
            click(Menu + "save");
            frames(20);
            Assert.Equal(new[] { "tip", "save over" }, popUp());

            // The next start: a new process reads the file that the save wrote.
            var next = prefsFile + ".next";
            File.Copy(prefsFile, next, true);
            Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", next);
            Engine.Reset();
            try
            {
                start();
                Assert.Equal(0, game.TrainLevelManager.levels[0].star_history); // nothing loaded at the title
                // The archive loads on the start click itself, so money, destroy count, pack and
                // time are checked before any frames pass.
                click("UIRoot/StartUI2_game/buttonRoot/viewSwitch/startMenuItem(Clone)#0");
                Assert.Equal(777, player.comPack.money);
                Assert.Equal(12, player.comStatus.destructiveCount);
                Assert.Equal(new[] { "M82A1" }, player.comPack.weapons.Select(w => w.getID()));
                Assert.True(game.StatusManager.passedTime >= time);
                frames(300);
                // After the menu is up, level 1 shows the saved 3 stars and level 2 is open
                // because level 1 has a record.
                Assert.Equal(3, find("UIRoot/SelectLevelUI_game/levelRoot/oneLevel(Clone)#0/star").transform.childCount);
                Assert.NotNull(find("UIRoot/SelectLevelUI_game/levelRoot/oneLevel(Clone)#1/levelButton").GetComponent<Button>());
                noErrors();
            }
            finally
            {
                File.Delete(next);
            }
        }

        [Fact]
        public void M8_a_save_from_fewer_levels_fills_those_it_has_and_a_deleted_save_leaves_no_name()
        {
            // An archive holding data for the first level only, serialised with the game's own XML
            // writer under the default archive's key. The other levels must come up at their
            // defaults while level 1 gets its 2 stars.
            var old = new DefaultNamespace.Archive_CrossFire { money = 5, weaponString = "M82A1", levelDatas = new[] { new DefaultNamespace.BaseLevel.LevelData(0, 2, true) } };
            PlayerPrefs.SetString("playerArchive__defaultName", new Asserts.scripts.gameScript.manager.archive.ArchiveXMLWriter().writeToString(old));
            startGame();
            Assert.Equal(5, player.comPack.money);
            Assert.Equal(2, game.TrainLevelManager.levels[0].star_history);
            Assert.NotNull(find("UIRoot/SelectLevelUI_game/levelRoot/oneLevel(Clone)#1/levelButton").GetComponent<Button>());
            noErrors();

            // Saving registers the default name, so an archive exists; deleting it by that name
            // removes it from the `archiveNames` list, which is left empty.
            click(Menu + "save");
            frames(20);
            Assert.True(game.ArchiveManager.hasAnyArchive());
            game.ArchiveManager.deleteArchive("defaultName");
            Assert.False(game.ArchiveManager.hasAnyArchive());
            Assert.Equal("", PlayerPrefs.GetString("archiveNames"));
        }

        [Fact]
        public void M8_a_broken_archive_gives_defaults()
        {
            // Truncated XML: loading falls back to a fresh state, with no money and level 2
            // locked, and logs no errors.
            PlayerPrefs.SetString("playerArchive__defaultName", "<Archive_CrossFire><money>12");
            startGame();
            Assert.Equal(0, player.comPack.money);
            Assert.Null(find("UIRoot/SelectLevelUI_game/levelRoot/oneLevel(Clone)#1/levelButton").GetComponent<Button>());
            noErrors();
        }
    }
}
