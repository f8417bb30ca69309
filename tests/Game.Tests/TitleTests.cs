/*
 * Checks the title screen: the three-item view switch, the looping title camera, the About and Set
 * panels with their fades, and the language and mobile options. The view switch's items are told
 * apart by sprite name and ordered by their local y. `items` and `clickItem` read that order fresh
 * each time, because slides move items without keeping child order in step with screen order.
 * Language and mobile options are set on the PublishManager inside start's hook, before the title
 * is checked.
 */
using System.Linq;
using Asserts.scripts.gameScript.manager;
using Asserts.scripts.RenteTec.ui.composite;
using Asserts.scripts.RenteTec.ui.composite.panel;
using gameScript.manager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class TitleTests : GameTest
    {
        private const string VS = "UIRoot/StartUI2_game/buttonRoot/viewSwitch";

        /// <summary>The view switch items top to bottom, by sprite name.</summary>
        private static string[] items() => find(VS).transform.Cast<Transform>().OrderByDescending(t => t.localPosition.y)
            .Select(t => t.GetComponent<Image>().sprite.name).ToArray();

        /// <summary>Clicks the view switch item at row 0 (top), 1 (centre) or 2 (bottom).</summary>
        private static void clickItem(int row) => click(VS + "/startMenuItem(Clone)#" + find(VS).transform.Cast<Transform>()
            .OrderByDescending(t => t.localPosition.y).ElementAt(row).GetSiblingIndex());

        private static void tap(string button, int wait = 20)
        {
            Device.Tap(button);
            frames(wait);
        }

        /// <summary>
        /// Looked up again on every use, so start's hook and later asserts reach the same component
        /// of the current scene.
        /// </summary>
        private static PublishManager publish => GameObject.Find("GameManager").GetComponent<PublishManager>();

        [Fact]
        public void T1_title_shows_the_view_switch_bgm_and_a_moving_camera()
        {
            start();
            var items = find("UIRoot/StartUI2_game/buttonRoot/viewSwitch").transform.Cast<Transform>().ToList();
            Assert.Equal(3, items.Count);
            var byY = items.OrderByDescending(t => t.localPosition.y).Select(t => t.GetComponent<Image>().sprite.name).ToList();
            Assert.Equal(new[] { "gameSetting_en", "startGame_en", "aboutGame_en" }, byY);
            // The title music fps1 has been started.
            Assert.Contains(AudioSource.startedSounds, s => s.clip == "fps1");
            var camera = find("Movie/cameras/point1").transform;
            var logo = find("UIRoot/StartUI2_game/logo").transform;
            var (camBefore, logoBefore) = (camera.position, logo.localPosition);
            // Within 50 frames both the camera and the logo have moved from where they started.
            frames(50);
            Assert.NotEqual(camBefore, camera.position);
            Assert.NotEqual(logoBefore, logo.localPosition);
            noErrors();
        }

        [Fact]
        public void T1_title_camera_takes_20s_a_leg_through_the_points_and_back_to_the_first()
        {
            start();
            var cam = find("Movie/cameras/point1").transform;
            var home = cam.position;
            var legs = new[] { find("Movie/cameras/point2").transform.position, find("Movie/cameras/point3").transform.position, home };
            // Each leg takes 1000 frames (20 s at 50 frames a second). The camera must then be
            // within 0.5 of point2, point3 and finally its starting position.
            foreach (var end in legs)
            {
                frames(1000);
                Assert.True(Vector3.Distance(end, cam.position) < 0.5f, cam.position + " should be " + end);
            }
            // In the default publish setup that logo object stays inactive.
            Assert.False(find("UIRoot/StartUI2_game/4399Logo").activeSelf);
            noErrors();
        }

        [Fact]
        public void T2_up_down_and_side_clicks_slide_one_place_with_sound_wrap_around_and_the_centre_acts()
        {
            start();
            AudioSource.startedSounds.Clear();
            // Five frames into a slide the switch briefly has four children while the entering
            // item comes in from above.
            Device.Tap("down");
            frames(5);
            Assert.Equal(4, find(VS).transform.childCount); // the entering item slides in from above
            Device.Tap("down"); // dropped: a slide is running
            frames(15);
            // One down moves the bottom item to the top, the others one place down, and plays
            // exactly one switchView sound.
            Assert.Equal(new[] { "aboutGame_en", "gameSetting_en", "startGame_en" }, items());
            Assert.Equal(1, AudioSource.startedSounds.Count(s => s.clip == "switchView"));
            // The item above the centre is drawn at 0.7 scale, as side items are.
            Assert.Equal(new Vector3(0.7f, 0.7f, 0.7f), find(VS).transform.Cast<Transform>().First(t => t.localPosition.y > 0).localScale);
            tap("down");
            tap("down");
            Assert.Equal(new[] { "gameSetting_en", "startGame_en", "aboutGame_en" }, items()); // three slides: round again
            // Up moves the top item to the bottom.
            tap("up");
            Assert.Equal(new[] { "startGame_en", "aboutGame_en", "gameSetting_en" }, items());
            // Clicking the top item slides it toward the centre: from startGame, aboutGame,
            // gameSetting this gives gameSetting, startGame, aboutGame. Clicking the bottom one
            // undoes that.
            clickItem(0); // a side item slides toward itself
            frames(20);
            Assert.Equal(new[] { "gameSetting_en", "startGame_en", "aboutGame_en" }, items());
            clickItem(2);
            frames(20);
            Assert.Equal(new[] { "startGame_en", "aboutGame_en", "gameSetting_en" }, items());
            AudioSource.startedSounds.Clear();
            // aboutGame is in the centre, so the click opens About and plays no switch sound.
            clickItem(1); // the centre one runs its action, with no slide
            frames(20);
            Assert.NotNull(GameObject.Find("UIRoot/AboutUI2_game"));
            Assert.Equal(new[] { "startGame_en", "aboutGame_en", "gameSetting_en" }, items());
            Assert.DoesNotContain(AudioSource.startedSounds, s => s.clip == "switchView");
            noErrors();
        }

        [Fact]
        public void T3_about_slides_in_with_the_english_texts_and_its_close_button_closes_it()
        {
            start();
            // Starting from gameSetting, startGame, aboutGame, a click on the bottom item brings
            // aboutGame to the centre. The centre click then opens About.
            clickItem(2);
            frames(20);
            clickItem(1);
            frames(1);
            var about = find("UIRoot/AboutUI2_game").transform;
            // One frame into opening, the panel is between 400 and 800, on its way down from 800;
            // 15 frames later it rests at zero.
            Assert.InRange(about.localPosition.y, 400, 800); // slides down from 800 above
            frames(15);
            Assert.Equal(Vector3.zero, about.localPosition);
            Assert.Equal("about", find<Text>("UIRoot/AboutUI2_game/title").text);
            Assert.Equal("a sniper game,you need to hit the target accurately and do not hit the wooden box",
                find<Text>("UIRoot/AboutUI2_game/aboutGame").text);
            click("UIRoot/AboutUI2_game/closeButton");
            frames(5);
            // On closing it moves down below zero and is destroyed after 20 frames in all.
            Assert.InRange(about.localPosition.y, -800, -1); // leaves downward
            frames(15);
            Assert.Null(GameObject.Find("UIRoot/AboutUI2_game"));
            noErrors();
        }

        [Fact]
        public void T3_panel_callbacks_run_when_the_fade_ends_and_close_keeps_the_object_unless_asked()
        {
            start();
            clickItem(2);
            frames(20);
            clickItem(1);
            frames(20);
            var panel = find<Panel>("UIRoot/AboutUI2_game");
            int closed = 0, opened = 0;
            // The close callback waits for the fade to end: it has not run at 5 frames and has run
            // once by 20. `false` keeps the object, left at -800.
            panel.close(() => closed++, false);
            frames(5);
            Assert.Equal(0, closed);
            frames(15);
            Assert.Equal(1, closed);
            Assert.Equal(new Vector3(0, -800, 0), panel.transform.localPosition);
            // Opening jumps the panel to 800 first, then fades it to zero; the open callback runs
            // once when that ends.
            panel.open(() => opened++);
            Assert.Equal(new Vector3(0, 800, 0), panel.transform.localPosition);
            frames(20);
            Assert.Equal((1, Vector3.zero), (opened, panel.transform.localPosition));
            // A bare Panel uses the default fade with no movement. Its callback still waits for
            // the next tween update, and a plain `close()` destroys the object, so Unity's null
            // comparison turns true.
            var plain = new GameObject("plain").AddComponent<Panel>(); // no fade set: the default one, no animation
            plain.open(() => opened++);
            Assert.Equal(1, opened); // not at once: on the next tween update
            frames(1);
            Assert.Equal(2, opened);
            plain.close();
            frames(2);
            Assert.True(plain == null);
            noErrors();
        }

        [Fact]
        public void T4_options_bars_set_the_volume_and_the_sensitivity_with_english_labels()
        {
            start();
            // The top item gameSetting is brought to the centre and then clicked to open Set.
            clickItem(0);
            frames(20);
            clickItem(1);
            frames(20);
            const string set = "UIRoot/SetUI2_game";
            Assert.Equal(new[] { "Set", "volume", "sensitivity" }, new[] { "title", "volumeText", "mouseSpeedText" }.Select(n => find<Text>(set + "/" + n).text));
            Assert.Equal(Vector3.zero, find(set).transform.localPosition);
            var data = GameManager.instance.DataManager;
            // Defaults: full volume, multiplier 1, sensitivity bar at its middle 0.5.
            Assert.Equal((1f, 1f, 0.5f), (AudioListener.volume, data.camSpeedMulti, find<Scrollbar>(set + "/mouseSpeedBar").value));
            Host.Program.Run("value " + set + "/volumeBar 0.3");
            Host.Program.Run("value " + set + "/mouseSpeedBar 0.8");
            // The multiplier is 0.5 plus the bar: 0.8 gives 1.3, and 0 gives the floor 0.5.
            Assert.Equal((0.3f, 1.3f), (AudioListener.volume, data.camSpeedMulti));
            Host.Program.Run("value " + set + "/mouseSpeedBar 0");
            Assert.Equal(0.5f, data.camSpeedMulti);
            click(set + "/closeButton");
            frames(20);
            Assert.Null(GameObject.Find(set));
            noErrors();
        }

        [Fact]
        public void D6_simple_chinese_switches_title_settings_about_and_menu_texts()
        {
            // Simple Chinese switches the view switch and logo sprites to their _cn versions.
            start(() => publish.publishLanguage = PublishLanguage.SimpleChinese);
            Assert.Equal(new[] { "gameSetting_cn", "startGame_cn", "aboutGame_cn" }, items());
            Assert.Equal("gameLogo_cn", find<Image>("UIRoot/StartUI2_game/logo").sprite.name);
            clickItem(0);
            frames(20);
            clickItem(1);
            frames(20);
            Assert.Equal(new[] { "设置", "音量", "镜头灵敏度" }, new[] { "title", "volumeText", "mouseSpeedText" }.Select(n => find<Text>("UIRoot/SetUI2_game/" + n).text));
            // Traced from the order after settings opened (aboutGame, gameSetting, startGame): the
            // next top click centres aboutGame for About. The one after centres startGame, whose
            // centre click starts the game. The close is not followed by frames before the next
            // click.
            click("UIRoot/SetUI2_game/closeButton");
            clickItem(0);
            frames(20);
            clickItem(1);
            frames(20);
            Assert.Equal("关于", find<Text>("UIRoot/AboutUI2_game/title").text);
            Assert.StartsWith("一款狙击训练游戏", find<Text>("UIRoot/AboutUI2_game/aboutGame").text);
            clickItem(0);
            frames(20);
            clickItem(1);
            frames(300);
            Assert.Equal("选关", find<Text>("UIRoot/InGameMenuUI_game/selectLevel/text").text);
            Assert.Equal("存档", find<Text>("UIRoot/InGameMenuUI_game/save/text").text);
            // The second level slot is named in Chinese as well.
            Assert.Equal("第2关", find<Text>("UIRoot/SelectLevelUI_game/levelRoot/oneLevel(Clone)#1/levelName").text);
            noErrors();
        }

        [Fact]
        public void D6_japanese_reads_english_where_the_language_pack_has_no_japanese()
        {
            // Japanese: the select-level label and shop title come in Japanese, while save and
            // shootStability keep the English text.
            start(() => publish.publishLanguage = PublishLanguage.Japanese);
            clickItem(1);
            frames(300);
            Assert.Equal("レベル", find<Text>("UIRoot/InGameMenuUI_game/selectLevel/text").text);
            Assert.Equal("Save", find<Text>("UIRoot/InGameMenuUI_game/save/text").text);
            click("UIRoot/InGameMenuUI_game/shop");
            frames(60);
            Assert.Equal("ショップ", find<Text>("UIRoot/ShopUI_game/title").text);
            Assert.Equal("shootStability", find<Text>("UIRoot/ShopUI_game/weaponStatus/shootStabilityTitle").text);
            noErrors();
        }

        [Fact]
        public void D7_mobile_test_reads_the_buttons_and_the_look_axes_through_etcinput()
        {
            // `mobileTest` makes the game treat itself as on a mobile device. Up and down still
            // slide the view switch.
            start(() => publish.mobileTest = true);
            Assert.True(publish.inMobileDevice);
            tap("down");
            Assert.Equal(new[] { "aboutGame_en", "gameSetting_en", "startGame_en" }, items());
            tap("up");
            clickItem(1);
            frames(300);
            // The first level's button starts level 1; after 400 frames the player has control.
            click("UIRoot/SelectLevelUI_game/levelRoot/oneLevel(Clone)#0/levelButton");
            frames(400);
            var player = GameManager.instance.PlayerManager.player;
            Assert.True(player.canControl);
            var yaw = player.transform.eulerAngles.y;
            // Setting the axis to 4 here is meant to give the same 13-degree turn as Mouse X 1 in
            // the first-person walk test.
            Device.SetAxis("Mouse X", 4); // a touch drag turns a quarter as much as the mouse
            frames(10);
            Device.SetAxis("Mouse X", 0);
            Assert.InRange(player.transform.eulerAngles.y - yaw, 12.9f, 13.1f); // 10 steps x 4/4 x 1.3 degrees
            noErrors();
        }
    }
}
