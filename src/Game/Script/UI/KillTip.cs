using UnityEngine.UI;
using RenteTec.extension;
using DG.Tweening;
using Game.Script.UI;

namespace Game.Script.UI
{
    public class KillTip : SubUI
    {
        private readonly Text tip;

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
            // the end so the next tip starts fully visible.
            parentUI.delayRecall(3000, () => { tip.DOColor(UnityEngine.Color.clear, 3.0f).OnComplete(() =>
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
