/*
 * Looks up the music, effect and listener objects under the environment's sounds child at init,
 * then plays clips through them: background music on loop from the bgm folder and interface sounds
 * once from the ui folder, both under Path.SOUND. init must run before any other call, since the
 * other methods use the components it finds.
 */
using gameScript.manager;
using UnityEngine;
using RenteTec.extension;

namespace Asserts.scripts.gameScript.manager
{
    public class SoundManager : BaseManager
    {
        public SoundManager()
        {
        }

        public AudioSource bgmSource { get; private set; }
        public AudioSource effectSource { get; private set; }
        public AudioListener defaultListener { get; private set; }

        public override void init()
        {
            var sounds = MapManager.environment.getChildByName("sounds");
            bgmSource = sounds.getChildByName("bgmSound").getComponentEx<AudioSource>();
            effectSource = sounds.getChildByName("effectSound").getComponentEx<AudioSource>();
            defaultListener = sounds.getChildByName("defaultListener").getComponentEx<AudioListener>();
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
        }

        public void playBGM(string path)
        {
            bgmSource.gameObject.playSoundLoop(Path.SOUND + "bgm/" + path);
        }

        public void playUISound(string path)
        {
            effectSource.gameObject.playSoundOnce(Path.SOUND + "ui/" + path);
        }

        /// <summary>
        /// Changes only the music source; effect volume is untouched.
        /// </summary>
        public void setBGMVolume(float volume)
        {
            bgmSource.volume = volume;
        }

        /// <summary>
        /// Enables the listener found under sounds; closeDefaultListener disables it again.
        /// </summary>
        public void openDefaultListener()
        {
            defaultListener.enabled = true;
        }

        public void closeDefaultListener()
        {
            defaultListener.enabled = false;
        }
    }
}
