/*
 * GameObject helpers for spawning a prefab at this object's position, fetching or adding
 * components, timed self-destruction, and playing sounds through an AudioSource that is added on
 * first use. Resources are loaded by path through ResourceUtil. Each sound method configures the
 * shared AudioSource before playing, so settings from one call persist into the next.
 */
using UnityEngine;
using RenteTec.Component.GameComponent;

using RenteTec.component;

namespace RenteTec.@extension
{
    public static class GameObjectExtension
    {
        public static GameObject initPrefabCurrentPosition(this GameObject gameObject, string pathName)
        {
            var target = ResourceUtil.initPrefab(pathName);
            target.transform.position = gameObject.transform.position;
            return target;
        }
        public static void addComponentEx<T>(this GameObject gameObject)
      where T : UnityEngine.Component
        {
            gameObject.AddComponent<T>();
        }
        public static T getComponentEx<T>(this GameObject gameObject)
            where T : UnityEngine.Component
        {
            var found = gameObject.GetComponent<T>();
            if (found == null)
            {
                Debug.LogError("find " + typeof(T).Name+" component failed!");
                Debug.Break();
            }
            return gameObject.GetComponent<T>();
        }
        public static TransformPlus getTransformPlus(this GameObject gameObject)
        {
            // Adds TransformPlus only when it is absent, so repeated calls return the same
            // instance.
            if (gameObject.GetComponent<TransformPlus>() == null)
            {
                gameObject.AddComponent<TransformPlus>();
            }
            return gameObject.GetComponent<TransformPlus>();
        }

        public static GameObject destoryInMillseconds(this GameObject gameObject, int millseconds)
        {
            // AddComponent runs on every call, but GetComponent returns the first
            // AutoDestroyComponent, so the countdown starts on that one; e.g. 250 ms becomes
            // Destroy after 0.25 s.
            gameObject.AddComponent<AutoDestroyComponent>();
            gameObject.GetComponent<AutoDestroyComponent>().startCountdown(millseconds/1000.0f);
            return gameObject;

        }
        public static GameObject playSoundOnce(this GameObject gameObject, string pathName, float volume = 1.0f,
            bool autoRestart = true, bool threeDSound=true, bool stopPre=true)
        {
            if (gameObject.GetComponent<AudioSource>() == null)
            {
                gameObject.AddComponent<AudioSource>();
            }
            // maxDistance and spatialBlend are set on every call; spatialBlend 1 makes the sound
            // fully 3D, and 0 makes it 2D.
            gameObject.getComponentEx<AudioSource>().maxDistance = 500;
            if (threeDSound)
            {
                gameObject.getComponentEx<AudioSource>().spatialBlend = 1;

            }
            else
            {
                gameObject.getComponentEx<AudioSource>().spatialBlend = 0;
            }

           
            // If loadResource returns an object that is not an AudioClip, this cast throws
            // InvalidCastException.
            var clip = (AudioClip)(ResourceUtil.loadResource(pathName));

            // Volume is set on the source, so it applies to every clip that source plays,
            // including one-shots already running.
            gameObject.GetComponent<AudioSource>().volume = volume;


            // With autoRestart true, each call layers a new one-shot over any sound already
            // playing; otherwise the clip is skipped while the source reports isPlaying.
            if (autoRestart == true)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(clip);
            }
            else
            {
                if (!gameObject.GetComponent<AudioSource>().isPlaying)
                {
                    gameObject.GetComponent<AudioSource>().PlayOneShot(clip);
                }
            }

            return gameObject;
        }

        /// <summary>
        ///  循环播放音效
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="pathName"></param>
        /// <param name="volume"></param>
        /// <returns></returns>
        public static GameObject playSoundLoop(this GameObject gameObject, string pathName, float volume = 1.0f)
        {
            if (gameObject.GetComponent<AudioSource>() == null)
            {
                gameObject.AddComponent<AudioSource>();
            }
            gameObject.getComponentEx<AudioSource>().spatialBlend = 0;
            var clip = (AudioClip)(ResourceUtil.loadResource(pathName));

            gameObject.GetComponent<AudioSource>().volume = volume;

            // Assigning clip and calling Play replaces and restarts the source's main clip, which
            // is always 2D here.
            gameObject.getComponentEx<AudioSource>().clip = clip;

            gameObject.getComponentEx<AudioSource>().Play();

            return gameObject;
        }
    }
}
