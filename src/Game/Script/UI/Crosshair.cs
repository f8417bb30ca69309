using UnityEngine;
using DG.Tweening;
using RenteTec.extension;
using Game.Script.UI;

namespace Game.Script.UI
{
    /// <summary>
    /// Shot-feedback reticle; it only pulses the "image" child of the Crosshair holder.
    /// </summary>
    public class Crosshair : SubUI
    {
        private readonly RectTransform crosshair;

        public Crosshair(InGameUI inGameUi)
        {
            init(inGameUi);
            crosshair = uiHolder.getChildByName("image").GetComponent<RectTransform>();
        }

        protected override string getUIHolderPath()
        {
            return "Crosshair";
        }

        public void playCrosshair()
        {
            // Scales the reticle up to 1.5x over 0.1 s, then rewinds the tween so it snaps back to
            // its start scale, ready for the next shot. A pulse still running is completed (and so
            // rewound) first, so the next one starts from the same scale.
            crosshair.DOKill(true);
            var tween = crosshair.DOScale(Vector3.one * 1.5f, 0.1f).SetEase(Ease.InCubic);
            tween.OnComplete(() => { tween.Rewind(); });
        }
    }
}
