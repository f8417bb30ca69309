using System;
using DefaultNamespace.command;

namespace DefaultNamespace
{
    /// <summary>
    /// Glides one camera onto another, then runs the given action.
    /// </summary>
    public class SwitchCameraMovie : BaseMovie
    {
        private UnityEngine.Camera camera1;

        private UnityEngine.Camera camera2;

        private float speed;

        private Action action;

        public SwitchCameraMovie(UnityEngine.Camera camera1, UnityEngine.Camera camera2, float speed,Action action)
        {
            this.camera1 = camera1;
            this.camera2 = camera2;
            this.speed = speed;
            this.action = action;
        }

        public override void init()
        {
            CameraSwitchCommand cameraSwitchCommand = new CameraSwitchCommand();
            cameraSwitchCommand.setCamera(camera1, camera2);
            cameraSwitchCommand.speed = speed;
            
            addGroupByOneCommand(cameraSwitchCommand);
            // In its own group, so the action waits until the switch has finished.
            addGroupByOneCommand(ActionCommand.create(action));
        }

        public override void stop()
        {

        }
    }
}
