/*
 * Runs the game in its test mode, which starts the player straight in first person, and checks
 * movement, jumping, looking, health and the weapon pack. Input comes from simulated keys and axes
 * held for fixed numbers of frames. `startFps` turns `testMode` on the scene's DebugManager inside
 * start's hook, with optional extra setup, then waits five frames. `tap`, `axis` and `walk` each
 * pair an input with a frame count and let go afterwards, so nothing stays held into the next
 * step. `dropAhead` places guns through the game's own PickUpManager, and `pickUps` scans every
 * engine object for BaseGunPickUp components.
 */
using System;
using System.Linq;
using Asserts.scripts.gameScript.manager;
using Game.Script.GameObject.Environmental;
using Game.Script.GameObject.Weapon.MachineGun;
using Game.Script.Manager;
using gameScript.manager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>D1 (test mode: FPS start, move, jump, look, HP) and D2 (weapons: switch, throw, pick up).</summary>
    public class PlayerTests : GameTest
    {
        private static Player player => GameManager.instance.PlayerManager.player;
        private static Vector3 at => player.transform.position;
        private static string hud(string path) => find<Text>("UIRoot/InGameUI_game/" + path).text;
        private static string held => player.comWeapon.currentWeapon().getID();
        /// <summary>
        /// Recomputed on every read, so it reflects pickups created or destroyed since the last
        /// look.
        /// </summary>
        private static BaseGunPickUp[] pickUps => Engine.Objects.Select(o => o.GetComponent<BaseGunPickUp>()).Where(p => p != null).ToArray();

        /// <summary>The scene's designer switch testMode on (and any other setting), then a few frames.</summary>
        private void startFps(Action<GameManager> setup = null)
        {
            start(() =>
            {
                var gm = find<GameManager>("GameManager");
                gm.GetComponent<DebugManager>().testMode = true;
                setup?.Invoke(gm);
            });
            frames(5);
        }

        private static void tap(string key, int n = 2)
        {
            Device.Tap(key);
            frames(n);
        }

        private static void axis(string name, float value, int n)
        {
            Device.SetAxis(name, value);
            frames(n);
            // Setting the axis back to 0 means it was held for exactly `n` frames.
            Device.SetAxis(name, 0);
        }

        /// <summary>Holds an axis (Shift too if run) and gives the distance walked on the ground.</summary>
        private static float walk(string name, int n, bool run = false)
        {
            var from = at;
            if (run) Device.Press("LeftShift");
            axis(name, 1, n);
            // Released even when `run` is false; releasing a key that is not down is harmless
            // here.
            Device.Release("LeftShift");
            // Only the ground-plane distance counts, so height changes from jumps or slopes do
            // not.
            return new Vector3(at.x - from.x, 0, at.z - from.z).magnitude;
        }

        /// <summary>Turns on the pickup ray, looks down and lays a gun on the ground 2 ahead, made by the program's own pickup maker.</summary>
        private static void dropAhead(string id)
        {
            // Only the first drop turns on the pickup ray and looks down for 15 frames; later
            // drops reuse that pose instead of pitching further down.
            if (!player.comPickUp.work)
            {
                player.comPickUp.work = true;
                axis("Mouse Y", -1, 15);
            }
            // The gun is set 2 units in front of the player and 0.25 above its feet, inside the
            // downward pickup ray.
            GameManager.instance.PickUpManager.createPickUpAtPosition(at + player.transform.forward * 2 + Vector3.up * 0.25f, new WeaponBean(1, id));
            frames(10);
        }

        [Fact]
        public void D1_test_mode_starts_in_fps_moves_jumps_looks_and_shows_hp()
        {
            startFps();
            Assert.Equal(new Vector3(22, -1, -5), at);
            Assert.Equal("<size=\"60\">100</size>/100", hud("PlayerState/HPValue"));
            Assert.Equal("M82A1", hud("WeaponState/name"));
            Assert.True(player.comCamera.workCamera.enabled);

            // 25 frames at 0.08 a frame is 2 units, so x goes from 22 to about 20.
            Assert.Equal(2, walk("Vertical", 25), 2);
            Assert.True(at.x < 20.1f);   // facing 274: forward is -x
            tap("Space", 8);
            Assert.True(at.y > -0.5f);
            frames(40);
            Assert.Equal(-1, at.y, 3);

            // 10 frames of Mouse X at 1 turn 13 degrees, 1.3 a frame, taking the yaw from 274 to
            // 287.
            axis("Mouse X", 1, 10);
            Assert.Equal(287, player.transform.eulerAngles.y, 1);
            // 80 frames of looking down would pass 60 degrees, so the pitch stops at the clamp.
            axis("Mouse Y", -1, 80);
            var pitch = player.comCamera.workCamera.transform.eulerAngles.x;
            Assert.InRange(pitch, 58f, 60f);   // looking down stops at 60 degrees

            // One Beam hit takes 25 HP.
            player.damage(new Beam());   // an enemy's shot
            frames(1);
            Assert.Equal("<size=\"60\">75</size>/100", hud("PlayerState/HPValue"));
            noErrors();
        }

        [Fact]
        public void D1_run_is_twice_walk_and_sideways_is_half()
        {
            startFps();
            // Each run lasts 50 frames: walking covers 4 units, running covers 8 with Shift held,
            // and strafing covers 2.
            Assert.Equal(4, walk("Vertical", 50), 2);          // moveSpeed 8: 0.08 a step
            Assert.Equal(8, walk("Vertical", 50, true), 2);    // runSpeed 16
            Assert.Equal(2, walk("Horizontal", 50), 2);        // sideways at half speed
            noErrors();
        }

        [Fact]
        public void D1_jump_only_from_the_ground_and_land()
        {
            startFps();
            tap("Space", 1);
            float top = at.y;
            // Tracks the peak height over 40 frames while a second Space goes in at frame 5
            // mid-air. It must be ignored, or the peak would go above one jump.
            for (var i = 0; i < 40; i++)
            {
                if (i == 5) Device.Tap("Space");   // in the air: refused
                frames(1);
                top = Math.Max(top, at.y);
            }
            Assert.Equal(0.05f, top, 1);   // one jump: 15 steps up, about 1.05 units
            Assert.Equal(-1, at.y, 3);
            // After landing `canJump` is back, and a new Space lifts the player above -0.6 within
            // 5 frames.
            Assert.True(player.comJump.canJump);
            tap("Space", 5);
            Assert.True(at.y > -0.6f);     // landed, so it jumps again
            noErrors();
        }

        [Fact]
        public void D1_hp_regenerates_one_point_every_61_steps_after_300_quiet_steps()
        {
            startFps();
            var gun = new Beam();
            player.damage(gun);
            var hurt = player.comHealth.currentHP;
            // For 300 frames after a hit the HP does not change; each further 61 frames then adds
            // one point.
            frames(300);
            Assert.Equal(hurt, player.comHealth.currentHP);
            frames(61);
            Assert.Equal(hurt + 1, player.comHealth.currentHP);
            frames(61);
            Assert.Equal(hurt + 2, player.comHealth.currentHP);
            // The second hit resets the quiet period, so 290 frames later nothing has regenerated
            // yet.
            player.damage(gun);   // a new hit restarts the wait
            hurt = player.comHealth.currentHP;
            frames(290);
            Assert.Equal(hurt, player.comHealth.currentHP);
            noErrors();
        }

        [Fact]
        public void D2_pick_up_switch_and_throw_weapons()
        {
            startFps();
            // G with only one weapon throws nothing and creates no pickup.
            tap("G");
            Assert.Equal(1, player.comWeapon.weaponCount);   // a throw needs two
            Assert.Empty(pickUps);

            dropAhead("TAC_50");
            // The tip names the gun under the ray. F adds it to the pack and switches to it, and
            // the pickup object is removed.
            Assert.Equal("按住F键拾取TAC_50", hud("Tip/text"));
            tap("F");
            Assert.Equal(2, player.comWeapon.weaponCount);
            Assert.Equal("TAC_50", hud("WeaponState/name"));
            Assert.Empty(pickUps);

            // Q goes to the previous weapon and the scroll wheel to the next; the extra frame lets
            // the HUD name catch up.
            tap("Q");
            Assert.Equal("M82A1", hud("WeaponState/name"));
            axis("Mouse ScrollWheel", 0.1f, 1);
            frames(1);
            Assert.Equal("TAC_50", hud("WeaponState/name"));

            var x = at.x;
            // G throws the held TAC_50 and the hand goes to M82A1. The 150 frames let the thrown
            // pickup fly more than 3 units along -x and settle on the ground at y -0.75. It still
            // carries the id TAC_50.
            tap("G", 150);
            Assert.Equal(1, player.comWeapon.weaponCount);
            Assert.Equal("M82A1", hud("WeaponState/name"));
            var thrown = Assert.Single(pickUps);
            Assert.Equal("TAC_50", thrown.getCanPickDes(player));
            Assert.True(thrown.transform.position.x < x - 3);           // thrown forward
            Assert.Equal(-0.75f, thrown.transform.position.y, 2);       // lying on the ground
            // Back to one weapon, so a further G throws nothing and no second pickup appears.
            tap("G");
            Assert.Single(pickUps);
            noErrors();
        }

        [Fact]
        public void D2_switching_wraps_around_and_a_throw_hands_the_next_weapon()
        {
            startFps();
            // Picked-up guns are appended to the pack and equipped, giving the order M82A1,
            // TAC_50, SG08 with SG08 held.
            dropAhead("TAC_50");
            tap("F");
            dropAhead("SG08");
            tap("F");
            Assert.Equal("SG08", held);
            tap("E");
            Assert.Equal("M82A1", held);   // past the last: the first
            tap("Q");
            Assert.Equal("SG08", held);    // before the first: the last
            tap("Q");
            Assert.Equal("TAC_50", held);
            // Throwing TAC_50 from the middle slot leaves SG08 in that slot, and SG08 becomes the
            // held weapon.
            tap("G");
            Assert.Equal("SG08", held);    // the same slot now holds the next one
            noErrors();
        }

        [Fact]
        public void D2_a_throw_that_ignores_the_hand_takes_up_the_next_weapon_even_mid_shot()
        {
            startFps();
            dropAhead("TAC_50");
            tap("F");
            // A shot leaves the hand busy. The forced throw (`true`) must still swap at once to
            // M82A1 with its model present, and the HUD shows it a frame later.
            Device.Tap("leftMouse");
            frames(1);
            Assert.False(player.comAnime.handIsIdle());
            player.comWeapon.throwCurrentWeapon(true);   // as a death does
            Assert.Equal("M82A1", held);
            Assert.True(player.comWeapon.currentWeapon().weaponModel);
            frames(1);
            Assert.Equal("M82A1", hud("WeaponState/name"));
            noErrors();
        }

        [Fact]
        public void D1_the_in_game_panel_works_under_a_pop_up_and_its_crosshair_and_talk_box_finish()
        {
            startFps();
            var ui = GameManager.instance.UiManager;
            // A pop-up tip is open, yet the in-game UI stays and keeps handling the shot and its
            // crosshair pulse.
            ui.initPopUpTipUI("tip", "msg");
            frames(1);
            Assert.True(ui.hasInGameUI());
            Device.Tap("leftMouse");
            frames(2);
            // Started 2 frames into the first pulse; 20 frames later the crosshair must be back at
            // scale one rather than stuck mid-animation.
            ui.getInGameUI().crosshair.playCrosshair();   // a second pulse while the first runs
            frames(20);
            Assert.Equal(Vector3.one, find("UIRoot/InGameUI_game/Crosshair/image").transform.localScale);
            // Within 40 frames the talk box has finished writing its single line.
            ui.getInGameUI().talkBox.loadTalk(new[] { "ok" });
            frames(40);
            Assert.Equal("ok", hud("talkBox/content"));
            noErrors();
        }

        [Fact]
        public void D2_wait_op_bar_needs_a_full_bar_and_a_full_pack_refuses()
        {
            // In WaitOpBar mode F must be held while a bar fills. At 40 frames the bar shows and
            // the pickup is still there; by 55 frames the pickup is taken and the bar is done once
            // F is released.
            startFps(gm => gm.GetComponent<PickUpManager>().pickUpType = Game.Script.Manager.PickUpType.WaitOpBar);
            foreach (var id in new[] { "TAC_50", "SG08", "Barrett" })
            {
                dropAhead(id);
                Device.Press("F");
                frames(40);
                Assert.True(find("UIRoot/InGameUI_game/Tip/OpBar").activeSelf);
                Assert.Single(pickUps);   // not yet
                frames(15);
                Device.Release("F");
                frames(1);
                Assert.Empty(pickUps);
            }
            // Three pickups on top of the starting M82A1 fill the pack at four.
            Assert.Equal(4, player.comWeapon.weaponCount);

            dropAhead("M82A1");
            // With four weapons the tip reports a full pack instead of a pickup prompt. Holding F
            // for 60 frames takes nothing and leaves the pickup in place.
            Assert.Equal("武器已满...无法拾取", hud("Tip/text"));
            Device.Press("F");
            frames(60);
            Assert.Equal(4, player.comWeapon.weaponCount);
            Assert.Single(pickUps);
            noErrors();
        }
    }
}
