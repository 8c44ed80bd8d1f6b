/*
 * Builds the intro scene as the player loads it: the config manager, scene loader, addressable
 * bridge, update prompt and IntroMain, with their serialized fields filled, then activated.
 * With a config URL the version check runs; without one the Inspector defaults stand.
 */
using Fenranor.AddressableBridge;
using Fenranor.Infrastructure.SceneManagement;
using Launcher.Scripts.Config;
using Launcher.Scripts.Domain.Intro;
using Launcher.Scripts.Domain.Intro.View;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    public static class IntroScene
    {
        public const string Name = "Intro";

        /// <summary>
        /// Returns the prompt's view so the caller can watch its position and reach its Message,
        /// Code and Download children by name. Every object is created inactive so that Player.Fill
        /// sets its serialized fields before AddComponent or activation can run Awake.
        /// </summary>
        public static LauncherVersionView Build(string configUrl)
        {
            // This load has to come first, because a Single load destroys root objects that are
            // not kept on load, so anything built before it would be lost.
            SceneManager.LoadScene(Name, LoadSceneMode.Single);

            var config = Inactive("GameConfigManager").AddComponent<GameConfigManager>();
            if (configUrl != null)
            {
                Player.Fill(config, "apiUrl", configUrl, "enablePolling", false);
            }
            var loader = Inactive("LoadingSceneManager").AddComponent<LoadingSceneManager>();
            var bridge = Inactive("AddressableBridge").AddComponent<AddressableBridge>();

            var prompt = Inactive("UpdatePrompt");
            var view = prompt.AddComponent<LauncherVersionView>();
            var code = Child(prompt, "Code").AddComponent<Text>();
            // Code starts disabled, while Message keeps the enabled default.
            code.enabled = false;
            // The three message fields hold one update notice in three languages.
            Player.Fill(view,
                "messageLanTw", "發現新版本，請下載更新",
                "messageLanEn", "A new version is available, please download the update",
                "messageLanJp", "新しいバージョンがあります。更新をダウンロードしてください",
                "message", Child(prompt, "Message").AddComponent<Text>(),
                "code", code,
                "btn", Child(prompt, "Download").AddComponent<Button>());

            var intro = Inactive("IntroMain").AddComponent<IntroMain>();
            Player.Fill(intro, "addressableBridge", bridge, "messageView", view);
            if (configUrl != null)
            {
                Player.Fill(intro, "forceDebug", false);
            }

            // SetActive(true) runs each object's waiting Awake in this array's order, so IntroMain
            // wakes last, after the bridge and view it was given.
            foreach (var component in new Component[] { config, loader, bridge, view, intro })
            {
                component.gameObject.SetActive(true);
            }
            return view;
        }

        private static GameObject Inactive(string name)
        {
            var gameObject = new GameObject(name);
            gameObject.SetActive(false);
            return gameObject;
        }

        /// <summary>
        /// Components added to a child do not wake at once, since the child's activeInHierarchy
        /// follows its inactive parent.
        /// </summary>
        private static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }
    }
}
