/*
 * Fetches the launcher configuration over HTTP and keeps it as two lookups: launcher versions
 * keyed by platform, and app entries keyed by id joined with operation type. PostVersion starts a
 * GET coroutine. On success the response replaces both lookups and then onVersionCheckSuccessful
 * fires; on failure the error is only logged. When polling is enabled, a coroutine repeats the
 * request on a fixed interval in minutes. Most lookups select entries through
 * Constants.PlatformName(). A static helper saves the screen's current resolution and windowed
 * mode as defaults when no saved values exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Launcher.Scripts.Domain.Intro.Model;
using Launcher.Scripts.Saving;
using Launcher.Utils;
using Fenranor.Infrastructure.Http;
using Fenranor.Infrastructure.Singleton;
using UnityEngine;
using UnityEngine.Events;
// ReSharper disable MemberCanBePrivate.Global

namespace Launcher.Scripts.Config
{
    public class GameConfigManager : FNSingletonBehaviorBase<GameConfigManager>
    {
        /// <summary>
        /// 讀取 啟動器 data
        /// </summary>
        private Dictionary<string, LauncherVersion> _launcher;

        /// <summary>
        /// 啟動 data
        /// </summary>
        private Dictionary<string, AppConfig> _apps;

        /// <summary>
        /// 讀取資訊 api
        /// </summary>
        [SerializeField]
        private string apiUrl = "https://assets.example/launcher/config.json";

        /// <summary>
        /// 輪詢開關
        /// </summary>
        [SerializeField]
        private bool enablePolling;

        /// <summary>
        /// 輪詢 時間間格(分鐘單位) 
        /// </summary>
        [SerializeField]
        private int pollingIntervalMinutes;

        public event UnityAction onVersionCheckSuccessful; 

        private int _defaultAppId;

        // 效能優化 - 避免重複 new WaitForSeconds
        private WaitForSeconds _waitForSeconds;

        private void Start()
        {
            // The dictionaries only exist after Start, so a response parsed or a lookup made
            // before Start hits null.
            _launcher = new Dictionary<string, LauncherVersion>();
            _apps = new Dictionary<string, AppConfig>();
            // 初始化 WaitForSeconds，轉換為秒數
            _waitForSeconds = new WaitForSeconds(pollingIntervalMinutes * 60);
            if (enablePolling) // 開啟輪詢
                StartCoroutine(EPolling());
        }

        /// <summary>
        /// 輪詢 版本
        /// </summary>
        public void PostVersion()
        {
            Debug.LogFormat("PostVersion: {0}", apiUrl);
            // The request runs as a coroutine on this behaviour, so it stops if the object is
            // destroyed or its GameObject is deactivated.
            StartCoroutine(HttpPostMan.Get(apiUrl, OnVersionCheckSuccessful, OnVersionCheckFailed));
        }


        private void OnVersionCheckFailed(String error)
        {
            Debug.LogErrorFormat("Get version fail: {0}", error);
        }

        private void OnVersionCheckSuccessful(String obj)
        {
            Debug.LogFormat("Get version success: {0}", obj);
            // Parsing comes before the event so listeners read the new data; if parsing throws,
            // for example on a duplicate key, the event is not raised.
            ParseByJson(obj);
            onVersionCheckSuccessful?.Invoke();
        }

        IEnumerator EPolling()
        {
            // The loop has no exit and ends only when Unity stops the coroutine with its object.
            while (true)
            {
                yield return _waitForSeconds;
                PostVersion();
            }
        }

        /// <summary>
        /// 解析回傳的 json
        /// </summary>
        void ParseByJson(string jsonStr)
        {
            // Entries from the previous response are dropped, so an entry missing from the new
            // JSON makes later indexer lookups throw KeyNotFoundException.
            _launcher.Clear();
            _apps.Clear();

            // The same JSON is read twice into two wrapper types; JsonUtility fills only the
            // fields each type declares, so one reads defaultAppId and launcher and the other
            // reads apps.
            LauncherVersionList<LauncherVersion> launcherVersion = JsonUtility.FromJson<LauncherVersionList<LauncherVersion>>(jsonStr);
            AppConfigList<AppConfig> appConfigList = JsonUtility.FromJson<AppConfigList<AppConfig>>(jsonStr);

            _defaultAppId = launcherVersion.defaultAppId;
            foreach (LauncherVersion item in launcherVersion.launcher)
            {
                // Add throws on a repeated platform, which leaves the lookups partly filled.
                _launcher.Add(item.platform, item);
            }

            foreach (AppConfig item in appConfigList.apps)
            {
                // The key is the id text followed by the operation type, so id 3 with type X
                // becomes "3X"; GetAppConfig rebuilds it from the current platform name.
                string key = item.id.ToString()+ item.operationType;
                Debug.LogFormat("key: {0}", key);
                _apps.Add(key, item);
            }
        }

        /// <summary>
        /// 取得預設啟動
        /// </summary>
        public int GetDefaultAppId()
        {
            // This is 0 until a response has been parsed.
            return _defaultAppId;
        }
        public LauncherVersion GetLauncherVersion(string platform)
        {
            return _launcher[platform];
        }
        public LauncherVersion GetCurrentLauncher()
        {
            return _launcher[Constants.PlatformName()];
        }
        public AppConfig GetAppConfig(int id)
        {
            // This only finds entries whose operationType equals the current platform name;
            // otherwise it throws KeyNotFoundException.
            string key = id.ToString()+Constants.PlatformName();
            return _apps[key];
        }
        public List<AppConfig> GetAppsConfig()
        {
            // A new list is built on each call, holding only entries for the current platform, in
            // dictionary enumeration order.
            List<AppConfig> appConfigs = new List<AppConfig>();
            foreach (AppConfig item in _apps.Values)
            {
                if (item.operationType.Equals(Constants.PlatformName()))
                {
                    appConfigs.Add(item);
                }
            }

            return appConfigs;
        }
        /// <summary>
        /// Static so it can run before any instance exists; values already saved are left alone, so
        /// the user's own choices survive.
        /// </summary>
        public static void DetectResolution()
        {
            var resolution = FindDefaultResolution();
            
            if (!UserSaving.HasResolution())
            {
                UserSaving.SetResolution(resolution);
            }

            if (!UserSaving.HasFullScreen())
            {
                UserSaving.SetFullScreen(false);
            }
        }

        private static Vector2Int FindDefaultResolution()
        {
            return new Vector2Int(Screen.currentResolution.width, Screen.currentResolution.height);
        }
    }
}
