/*
 * Loads UI panels from prefabs under Path.UI and keeps them as children of UIRoot, each renamed to
 * its prefab name plus _game. switchUI checks that name, so asking for a panel that is already
 * open returns it instead of loading another. Switching can clear the other panels first, while
 * appending keeps them. init must run first: it finds the root and UI camera by scene path, starts
 * the debug panel and hides the touch controls.
 */
using System;
using Asserts.scripts.RenteTec.ui.composite.panel;
using DG.Tweening;
using Game.Script.UI;
using Game.Script.UI.Debug;
using Game.Script.UI.popUpUI;
using UnityEngine;
using RenteTec.extension;

namespace Game.Script.Manager
{
    public class UIManager : gameScript.manager.BaseManager
    {
        /// <summary>
        ///     UIRoot下的任意一个Panel
        /// </summary>
        public UnityEngine.GameObject currentUI { get; private set; }

        /// <summary>
        ///     ui的根节点
        /// </summary>
        public UnityEngine.GameObject uiRoot;

        /// <summary>
        /// Not looked up in init, so it must already be assigned when init runs.
        /// </summary>
        public UnityEngine.GameObject touchUIRoot;


        /// <summary>
        ///     ui专用相机
        /// </summary>
        private Camera uiCamera;

        /// <summary>
        ///     debugUI
        /// </summary>
        public DebugUI debugUI { get; private set; }

        public UIManager()
        {
        }

        public override void loop()
        {
        }

        public override void init()
        {
            uiRoot = UnityEngine.GameObject.Find("UIRoot");
            this.checkNull(uiRoot);
            uiCamera = UnityEngine.GameObject.Find("Environmental/UIshow/cameras/3dUICamera").getComponentEx<Camera>();
            this.checkNull(uiCamera);

            debugUI = uiRoot.transform.getChildByName("DebugUI").GetComponent<DebugUI>();
            debugUI.init();

            touchUIRoot.SetActive(false);
        }

        public override bool needLoop()
        {
            return false;
        }


        public override void reset()
        {
        }

        /// <summary>
        ///     普通2d界面都是通过UI相机来渲染的
        /// </summary>
        public void openUICamera()
        {
            uiCamera.gameObject.SetActive(true);
        }

        public void closeUICamera()
        {
            uiCamera.gameObject.SetActive(false);
        }

        #region ui 管理

        /// <summary>
        ///     前面的ui不会消失
        /// </summary>
        /// <param name="name"></param>
        public Transform appendUI(string name)
        {
            return switchUI(name, false);
        }

        /// <summary>
        ///     切换UI
        /// </summary>
        /// <param name="name">ui名字</param>
        /// <param name="clearOther"></param>
        public Transform switchUI(string name, bool clearOther = true)
        {
            // An open panel is returned as is: clearOther is ignored and the panel is not
            // re-initialized or reset.
            if (uiRoot.transform.Find(name + "_game") != null)
            {
                return uiRoot.transform.getChildByName(name + "_game");
            }

            if (clearOther)
            {
                clearUI();
            }

            // loadUI also sets currentUI, so currentUI changes only when a new panel is instanced.
            var instanceUi = loadUI(name).transform;
            // The prefab must carry a UIPanel; its three setup calls run before it is parented
            // under the root.
            instanceUi.GetComponent<UIPanel>().init();
            instanceUi.GetComponent<UIPanel>().initLanguage();
            instanceUi.GetComponent<UIPanel>().initPlatform();

            uiRoot.transform.addChild(instanceUi, false);
            instanceUi.name = name + "_game";

            // Example: switchUI("InGameUI") leaves a child named InGameUI_game at local position
            // zero and unit scale.
            resetUIValue(instanceUi);

            return instanceUi;
        }

        public void clearUI(Func<Transform, bool> filter = null)
        {
            // The first callback picks children to remove: with the console enabled DebugUI is
            // always kept and the rest go through filter, otherwise filter alone decides and a
            // null filter removes all. The second calls exit on any child it is given that has a
            // UIPanel.
            uiRoot.transform.removeAllChild(
                child =>
                {
                    //屏蔽控制台
                    if (DebugManager.canUseConsole)
                    {
                        return child.name != "DebugUI" && (filter == null || filter(child));
                    }
                    else
                    {
                        if (filter != null)
                            return filter(child);
                        return true;
                    }
                }, i =>
                {
                    if (i.GetComponent<UIPanel>())
                        i.getComponentEx<UIPanel>().exit();
                }
            );
        }


        /// <summary>
        ///     读取UI
        /// </summary>
        /// <param name="name">ui名字</param>
        /// <returns></returns>
        private UnityEngine.GameObject loadUI(string name)
        {
            currentUI = ResourceUtil.initPrefab(Path.UI + name);
            return currentUI;
        }

        private void resetUIValue(Transform ui)
        {
            ui.localScale = Vector3.one;
            ui.localPosition = Vector3.zero;
        }

        #endregion

        #region 对ui的获取

        //返回战斗界面
        public bool hasInGameUI()
        {
            return uiRoot.GetComponentInChildren<InGameUI>() != null;
        }

        public InGameUI getInGameUI()
        {
            // Outside a game this logs an error, pauses the editor with Debug.Break and returns
            // null, so callers check isInGame first, as StatusManager does.
            if (gameManager.isInGame())
            {
                return uiRoot.GetComponentInChildren<InGameUI>();
            }

            Debug.LogError("UI获取错误");
            Debug.Break();
            return null;
        }

        #endregion

        #region 通用的ui界面

        public void initGameUI()
        {
            switchUI("InGameUI");
        }

        public void InitStartUI()
        {
            switchUI("StartUI2");
        }

        /// <summary>
        /// Win and lose both append the same StatusUI panel; a second call returns the one already
        /// open.
        /// </summary>
        public void initWinUI()
        {
            appendUI("StatusUI");
        }

        public void initLoseUI()
        {
            appendUI("StatusUI");
        }

        public void initPopUpTipUI(string tip, string msg)
        {
            // Appending keeps the screen behind the tip; the Panel is opened after its text is
            // set.
            var ui = appendUI("PopUpTipUI").getComponentEx<PopUpTipUI>();
            ui.setData(tip, msg);
            ui.getComponentEx<Panel>().open();
        }


        public void openTouchUI()
        {
            touchUIRoot.SetActive(true);
        }

        public void closeTouchUI()
        {
            touchUIRoot.SetActive(false);
        }

        #endregion
    }
}
