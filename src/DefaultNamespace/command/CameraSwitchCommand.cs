using DG.Tweening;
using UnityEngine;

namespace DefaultNamespace.command
{
    /// <summary>
    /// Flies the first camera onto the second's position and rotation, then hands rendering to the
    /// second.
    /// </summary>
    public class CameraSwitchCommand : BaseCommand
    {
        
        public float speed;

        private Camera camera1;

        private Camera camera2;

        public CameraSwitchCommand()
        {
        }

        public override void loop()
        {
            
        }

        public override void init()
        {
            // The first camera renders during the flight and the second is off until it ends.
            camera1.enabled = true;
            camera2.enabled = false;
            Sequence sequence = DOTween.Sequence();
            // Move and rotate run in parallel over speed seconds, so speed is a duration.
            sequence.Join(camera1.transform.DOMove(camera2.transform.position, speed))
                    .Join(camera1.transform.DORotate(camera2.transform.eulerAngles, speed)).OnComplete(moveOver);

        }

        void moveOver()
        {
            camera1.enabled = false;
            camera2.enabled = true;
            isOver = true;
        }

        public void setCamera(Camera camera1, Camera camera2)
        {
            this.camera1 = camera1;
            this.camera2 = camera2;
        }
    }
}
