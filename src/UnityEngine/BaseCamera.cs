/*
 * Base for cameras tied to an entity. init stores the Unity camera and target and creates the
 * shaker, and must run before loop or any rotation. Each loop call runs the shaker and moves the
 * lock radius and field of view toward their targets by a fixed fraction of the gap. Subclasses
 * supply mouseUpdate and build on the protected rotation and lock-radius state.
 */
using System;
using gameScript.manager;
using UnityEngine;
using RenteTec.extension;
using Object = System.Object;

namespace UnityEngine
{
    public abstract class BaseCamera : MonoBehaviour, IShakeAble
    {
        public float rotateSpeedX = 1.3f;
        public float rotateSpeedY = 1.3f;
        public float lockRadius = 1.6f;

        protected float currentlockRadius = 1.6f;

        protected Vector3 targetOffset = Vector3.zero;
        private readonly float moveSpeed = 0.05f;
        protected CameraShaker cameraShaker;
        public float currentFOV = 60f;
        public float targetFOV = 60f;
        public float fovUpdateSpeed = 0.1f;
        protected Asserts.scripts.gameScript.gameObject.BaseEntity target;
        protected Camera workCamera;

        public GameManager gameManager => GameManager.instance;

        public virtual void init(Camera workCamera, Asserts.scripts.gameScript.gameObject.BaseEntity host)
        {
            this.workCamera = workCamera;
            this.target = host;
            cameraShaker = new CameraShaker(this);
        }

        public virtual void loop()
        {
            cameraShaker.loop();

            lockDistanceUpdate();

            updateFOV();
        }

        protected void updateFOV()
        {
            // Example: current 60, target 90, speed 0.1 gives 63, then 65.7; each call closes 10%
            // of the remaining gap, so the frame rate sets how fast it settles.
            var delta = targetFOV - currentFOV;
            currentFOV += delta * fovUpdateSpeed;
            workCamera.fieldOfView = currentFOV;
        }

        /// <summary>
        ///     靠现在锁定距离实现平滑放大或缩小读数
        /// </summary>
        protected void lockDistanceUpdate()
        {
            // Same easing at 5% per call; the result is only stored in currentlockRadius for
            // subclasses to read.
            var delta = lockRadius - currentlockRadius;
            currentlockRadius += delta * moveSpeed;
        }

        public abstract void mouseUpdate(float mouseX, float mouseY);

        public virtual void rotateY(float mouseY, bool aroundTarget = false)
        {
            rotateAxis(mouseY * rotateSpeedY, Vector3.left, aroundTarget);
        }

        public virtual void rotateX(float mouseX, bool aroundTarget = false)
        {
            rotateAxis(mouseX * rotateSpeedX, Vector3.up, aroundTarget);
        }

        protected void rotateAxis(float value, Vector3 axis, bool aroundTarget)
        {
            // RotateAround moves the camera on an orbit about the target using a world axis;
            // Rotate turns it in place about its own local axis.
            if (aroundTarget)
            {
                workCamera.transform.RotateAround(target.transform.position, axis, value);
            }
            else
            {
                workCamera.transform.Rotate(axis, value);
            }
        }

        public virtual void fixZ()
        {
            // Acts on this component's own transform, not through workCamera.
            this.getTransformPlus().localRZ = 0;
        }


        #region 各种效果

        public void shake(float power, int shakeTime = 5)
        {
            cameraShaker.shake(power, shakeTime);
        }

        #endregion
    }
}
