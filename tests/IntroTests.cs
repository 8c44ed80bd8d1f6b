/*
 * Jobs 1-3: the intro scene as the example host builds it, and GameConfigManager's lookups.
 */
using System.Globalization;
using System.Linq;
using Example;
using Fenranor.AddressableBridge;
using Launcher.Scripts.Config;
using Launcher.Scripts.Domain.Intro.View;
using Launcher.Scripts.Saving;
using Launcher.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Launcher.Tests
{
    public class IntroTests : PlayerTest
    {
        [Fact]
        public void DevModeSavesResolutionAndGoesToPreload()
        {
            Screen.currentResolution = new Resolution { width = 1280, height = 720 };
            // A null config URL takes the dev path the test name describes: the current resolution
            // is saved and applied, and the scene goes to Preload after one frame.
            IntroScene.Build(null);
            Player.RunFrame(1 / 60f);

            Assert.Equal("Preload", SceneManager.GetActiveScene().name);
            Assert.Equal(new Vector2Int(1280, 720), UserSaving.GetResolution());
            // A full-screen entry is expected to be saved even though the screen is then set
            // windowed.
            Assert.True(UserSaving.HasFullScreen());
            Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
        }

        [Fact]
        public void SavedResolutionIsKept()
        {
            UserSaving.SetResolution(new Vector2Int(800, 600));
            UserSaving.SetFullScreen(true);
            // Saved values win over the display's resolution and are applied during Build, before
            // any frame runs.
            IntroScene.Build(null);

            Assert.Equal((800, 600, true), (Screen.width, Screen.height, Screen.fullScreen));
        }

        [Fact]
        public void EqualVersionGoesToPreloadWithAddressableUrl()
        {
            using var server = new ConfigServer();
            Application.version = "1.0.0";
            IntroScene.Build(server.Url);
            RunUntil(() => SceneManager.GetActiveScene().name != IntroScene.Name);

            Assert.Equal("Preload", SceneManager.GetActiveScene().name);
            // The expected Linux suffix follows Application.platform, which the stub derives from
            // the host OS, so this URL, like the download URLs below, matches only when the tests
            // run on Linux.
            Assert.Equal("http://127.0.0.1:8000/addressable/Linux", AddressableBridge.Instance.GetCustomUrl("HostingServicePort"));
        }

        [Fact]
        public void OtherVersionShowsPromptThatOpensDownload()
        {
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            using var server = new ConfigServer();
            Application.version = "0.9.0";
            var view = IntroScene.Build(server.Url);
            // After one frame the prompt is expected to be still hidden at HidePosition; it moves
            // to the origin only once the version answer arrives.
            Player.RunFrame(1 / 60f);
            Assert.Equal(Constants.HidePosition, view.transform.localPosition);
            RunUntil(() => view.transform.localPosition.Equals(Vector3.zero));

            Assert.Equal(IntroScene.Name, SceneManager.GetActiveScene().name);
            Assert.Equal(Vector3.zero, view.transform.localPosition);
            // en-US maps to SystemLanguage.English, which selects the English message.
            Assert.Equal("A new version is available, please download the update", view.transform.Find("Message").GetComponent<Text>().text);
            Assert.True(view.transform.Find("Code").GetComponent<Text>().enabled);
            Assert.Equal("100", view.transform.Find("Code").GetComponent<Text>().text);
            view.transform.Find("Download").GetComponent<Button>().OnPointerClick(new PointerEventData());
            Assert.Contains("OpenURL: http://127.0.0.1:8000/download/launcher-linux.tar.gz", Log);
        }

        [Fact]
        public void FailedFetchIsOnlyLogged()
        {
            // Nothing listens on a free port, so the fetch fails: the error is only logged, the
            // scene stays, the prompt stays hidden and no custom URL is registered.
            var view = IntroScene.Build($"http://127.0.0.1:{ConfigServer.FreePort()}/config.json");
            RunUntil(() => Log.Contains("Error: Get version fail"));

            Assert.Contains("Error: Get version fail", Log);
            Assert.Equal(IntroScene.Name, SceneManager.GetActiveScene().name);
            Assert.Equal(Constants.HidePosition, view.transform.localPosition);
            Assert.Null(AddressableBridge.Instance.GetCustomUrl("HostingServicePort"));
        }

        [Theory]
        [InlineData("ja-JP", "jp")]
        [InlineData("zh-TW", "tw")]
        [InlineData("fr-FR", "en")]
        public void PromptMessageFollowsSystemLanguage(string culture, string expected)
        {
            // Traced through Application.systemLanguage, ja-JP gives Japanese, zh-TW gives
            // ChineseTraditional, and fr-FR gives Unknown, which is expected to fall back to the
            // English message.
            CultureInfo.CurrentUICulture = new CultureInfo(culture);
            var message = Add<Text>("Message");
            Add<LauncherVersionView>("Prompt", "messageLanTw", "tw", "messageLanEn", "en", "messageLanJp", "jp",
                "message", message, "btn", Add<Button>("Download"));
            Player.RunFrame(1 / 60f);

            Assert.Equal(expected, message.text);
        }

        [Fact]
        public void LookupsReadThePolledConfig()
        {
            using var server = new ConfigServer();
            var config = Add<GameConfigManager>("GameConfigManager",
                "apiUrl", server.Url, "enablePolling", true, "pollingIntervalMinutes", 1);
            int received = 0;
            config.onVersionCheckSuccessful += () => received++;
            // With polling every minute, the test waits for two successful checks, so the config
            // is fetched at least twice before the lookups are read.
            RunUntil(() => received >= 2, 60);

            Assert.True(server.Hits >= 2);
            Assert.Equal("http://127.0.0.1:8000/download/launcher-mac.zip", config.GetLauncherVersion("Mac").url);
            Assert.Equal("http://127.0.0.1:8000/download/launcher-linux.tar.gz", config.GetCurrentLauncher().url);
            Assert.Equal("pod2", config.GetAppConfig(2).name);
            // App ids are sorted before the comparison, so the order in which the config lists
            // them does not matter.
            Assert.Equal(new[] { 1, 2 }, config.GetAppsConfig().Select(app => app.id).OrderBy(id => id));
            Assert.Equal(1, config.GetDefaultAppId());
        }
    }
}
