/*
 * Startup entry for the intro scene. Awake applies the saved resolution and full-screen setting.
 * Start then goes straight to the preload scene in dev mode, or asks GameConfigManager for the
 * launcher version. When the returned version equals Application.version, it loads the preload
 * scene. Otherwise it shows the update prompt with the download url and code. The addressable URL
 * from the response is handed to AddressableBridge before that comparison, whichever way it goes.
 */
using Launcher.Scripts.Config;
using Launcher.Scripts.Domain.Intro.Controller;
using Launcher.Scripts.Domain.Intro.View;
using Launcher.Scripts.Domain.Share;
using Launcher.Scripts.Saving;
using Launcher.Utils;
using Fenranor.AddressableBridge;
using Fenranor.Infrastructure.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Launcher.Scripts.Domain.Intro
{
    public class IntroMain : MonoBehaviour
    {
        /// <summary>
        /// When true, CheckDevMode keeps devMode as set in the Inspector. When false, devMode is
        /// forced off and the version check always runs.
        /// </summary>
        [TooltipAttribute("true=強置不會進行版本比對")]
        [SerializeField] private bool forceDebug = true;
        
        [SerializeField] private bool devMode = true;
        [SerializeField] private AddressableBridge addressableBridge;
        [SerializeField] private string addressableSplitLabel = "HostingServicePort";
        [SerializeField] private LauncherVersionView messageView;
        
        private LauncherVersionController _messageController;

        private void Awake()
        {
            GameConfigManager.DetectResolution();
            var resolution = UserSaving.GetResolution();
            Screen.SetResolution(resolution.x, resolution.y, UserSaving.GetFullScreen());
            // Runs in Awake so devMode is final before Start reads it.
            CheckDevMode();
        }

        private void Start()
        {
            _messageController = new LauncherVersionController(messageView);
            // The prompt starts at the hide position, and only DoShow brings it back when the
            // versions differ.
            _messageController.DoHide();
            // LoadingSceneManager is initialised before either branch, since both can end in
            // GoNextScene.
            LoadingSceneManager.Instance.Init(addressableBridge);
            
            if (!devMode)
            {
                CheckVersion();
                return;
            }

            GoNextScene();
        }

        private void CheckVersion()
        {
            // Subscribes before PostVersion so the event is not missed, and VersionCheckResult
            // unsubscribes itself so it handles one result only.
            GameConfigManager.Instance.onVersionCheckSuccessful += VersionCheckResult;
            GameConfigManager.Instance.PostVersion();
        }

        private void VersionCheckResult()
        {
            GameConfigManager.Instance.onVersionCheckSuccessful -= VersionCheckResult;
            Debug.LogFormat("Get application version: {0}", Application.version);
            var versionInfo = GameConfigManager.Instance.GetLauncherVersion(Constants.PlatformName());
            AddressableBridge.Instance.SetCustomUrl(addressableSplitLabel, versionInfo.addressable, ".json");
            // Exact string equality. For example, "1.2.0" against "1.2.0" loads the next scene,
            // while "1.2.1" or "1.2" against "1.2.0" shows the prompt.
            if (versionInfo.version.Equals(Application.version))
            {
                GoNextScene();
                return;
            }
            // This branch loads no scene, so the app stays on the update prompt.
            _messageController.DoShow(versionInfo.url, versionInfo.code);
            Debug.LogFormat("Need to update version: {0}", versionInfo.version);
        }

        private void GoNextScene()
        {
            LoadingSceneManager.Instance.Load(CustomScene.PreloadScene, LoadSceneMode.Single);
        }

        private void CheckDevMode()
        {
            if (forceDebug)
            {
                return;
            }
            devMode = false;
        }
    }
}
