/*
 * Jobs 8-10: ButtonScaling, Repository and RepositoryHider, UILoadingProgress.
 */
using System;
using Launcher.Scripts.Component;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Launcher.Tests
{
    public class ComponentTests : PlayerTest
    {
        [Fact]
        public void ButtonShrinksAndSpringsBack()
        {
            var scaling = Add<ButtonScaling>("Button", "sync", true);
            ((RectTransform)scaling.transform).rect = new Rect(0, 0, 300, 100);
            scaling.transform.localScale = new Vector3(2, 2, 2);
            Player.RunFrame(0.1f);

            // Pressing is expected to scale the button at once to 0.9 of its current scale: 2 ×
            // 0.9 = 1.8, checked to four decimals.
            scaling.OnPointerDown(null);
            Assert.Equal(1.8f, scaling.transform.localScale.x, 4);
            scaling.OnPointerUp(null);
            // After release the scale is expected to overshoot past 2 within 0.1 s and to settle
            // at exactly 2 by 0.2 s.
            Player.RunFrame(0.1f);
            Assert.InRange(scaling.transform.localScale.x, 2.01f, 2.1f);
            Player.RunFrame(0.1f);
            Assert.Equal(new Vector3(2, 2, 2), scaling.transform.localScale);

            // Once the Button is not interactable, a press must leave the scale untouched.
            scaling.GetComponent<Button>().interactable = false;
            scaling.OnPointerDown(null);
            Assert.Equal(new Vector3(2, 2, 2), scaling.transform.localScale);
        }

        /// <summary>
        /// Builds a template made of an object with the given name, its child Item holding a Text
        /// that reads "template", and Item's child Icon; the tests find these by path.
        /// </summary>
        private static GameObject Content(string name)
        {
            var content = new GameObject(name);
            var item = new GameObject("Item");
            item.transform.SetParent(content.transform);
            item.AddComponent<Text>().text = "template";
            new GameObject("Icon").transform.SetParent(item.transform);
            return content;
        }

        [Fact]
        public void RepositoriesHandOutChildrenOrCopies()
        {
            var content = Content("Content");
            var overlay = new GameObject("Repository");
            // The object stays inactive while its components are added and filled, so the
            // Repository is woken by SetActive(true) only after eType and content are set; in
            // ScreenSpaceOverlay mode it is then expected to have disabled the Canvas.
            overlay.SetActive(false);
            var canvas = overlay.AddComponent<Canvas>();
            var repository = overlay.AddComponent<Repository>();
            Player.Fill(repository, "eType", Repository.EType.ScreenSpaceOverlay, "content", content);
            overlay.SetActive(true);
            Assert.False(canvas.enabled);

            var item = content.transform.Find("Item");
            // With false, Clone hands back the template's own component; with true, it returns a
            // copy that keeps the text and the Icon child.
            Assert.Same(item.GetComponent<Text>(), repository.Clone<Text>("Item", false));
            var copy = repository.Clone<Text>("Item", true);
            Assert.NotSame(item.GetComponent<Text>(), copy);
            Assert.Equal("template", copy.text);
            Assert.NotNull(copy.transform.Find("Icon"));
            Assert.Same(item.Find("Icon"), repository.Clone("Item/Icon", false));
            Assert.NotSame(item.Find("Icon"), repository.Clone("Item/Icon", true));

            var hider = Add<RepositoryHider>("Hider");
            // Rows is attached as a child before the first frame runs Start, and the paths given
            // to Get are taken from the hider's own transform.
            Content("Rows").transform.SetParent(hider.transform);
            Player.RunFrame(1 / 60f);
            Assert.False(hider.GetComponent<Canvas>().enabled);
            var row = hider.transform.Find("Rows/Item").GetComponent<Text>();
            Assert.Same(row, hider.Get<Text>("Rows/Item", false));
            Assert.NotSame(row, hider.Get<Text>("Rows/Item", true));
        }

        [Fact]
        public void MissingNameThrows()
        {
            var repository = Add<Repository>("Repository", "content", Content("Content"));

            // Both overloads are expected to throw ArgumentException for an unknown name and to
            // log an error that includes that name.
            Assert.Throws<ArgumentException>(() => repository.Clone("Missing", false));
            Assert.Throws<ArgumentException>(() => repository.Clone<Text>("Missing", true));
            Assert.Contains("找不到實體 Missing", Log);
        }

        [Fact]
        public void LoadingProgressShowsSizeProgressAndSlider()
        {
            var size = Add<TextMeshProUGUI>("Size");
            var progress = Add<TextMeshProUGUI>("Progress");
            var slider = Add<Slider>("Slider");
            var loading = Add<UILoadingProgress>("Loading",
                "txtDownloadSize", size, "txtDownloadProgress", progress, "downloadProgressSlider", slider);

            loading.SetDownloadSize("12 MB");
            loading.SetDownloadProgress("50%");
            loading.SetDownloadProgress(0.5f);
            Assert.Equal(("12 MB", "50%", 0.5f), (size.text, progress.text, slider.value));
            // The Slider clamps to its range, 0 to 1 by default, so 1.5 is stored as 1.
            loading.SetDownloadProgress(1.5f);
            Assert.Equal(1, slider.value);
        }
    }
}
