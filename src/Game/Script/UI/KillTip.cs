using UnityEngine.UI;
using RenteTec.extension;
using DG.Tweening;
using Game.Script.UI;

namespace Game.Script.UI
{
    public class KillTip : SubUI
    {
        private readonly Text tip;
        private int tipCount;

        public KillTip(InGameUI inGameUi)
        {
            init(inGameUi);
            tip = uiHolder.getChildByName("text").GetComponent<Text>();
            tip.text = string.Empty;
        }

        public void setTip(string killName)
        {
            var msg = string.Format("你击倒了{0}", killName);
            tip.text = msg;
            // The text stays for 3000 ms, then fades out over 3 s; colour and text are reset at
            // the end so the next tip starts fully visible. A newer tip stops the older one's fade
            // and its timer.
            var count = ++tipCount;
            tip.DOKill();
            tip.color = UnityEngine.Color.white;
            parentUI.delayRecall(3000, () => { if (count != tipCount) return; tip.DOColor(UnityEngine.Color.clear, 3.0f).OnComplete(() =>
            {
                tip.color = UnityEngine.Color.white;
                tip.text = string.Empty;
            }); });
        }

        protected override string getUIHolderPath()
        {
            return "KillTip";
        }
    }
}
