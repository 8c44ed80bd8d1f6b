/*
 * Drives the update prompt by position. DoShow stores the download url, moves the view to the
 * origin and shows the code. DoHide moves it to Constants.HidePosition, and a click opens the
 * stored url.
 */
using Launcher.Scripts.Domain.Intro.View;
using Launcher.Utils;
using Fenranor.Infrastructure.Singleton;
using UnityEngine;

namespace Launcher.Scripts.Domain.Intro.Controller
{
    public class LauncherVersionController
    {
        private readonly LauncherVersionView _view;
        private string _downloadUrl;

        public LauncherVersionController(LauncherVersionView view)
        {
            _view = view;
            // Assigning replaces any handler set earlier on the view.
            _view.onClick = Redirect;
        }

        public void DoShow(string downloadUrl, int code)
        {
            // Stored so Redirect opens the url from the latest DoShow.
            _downloadUrl = downloadUrl;
            _view.transform.localPosition = Vector3.zero;
            _view.SetCode(code);
        }
        
        public void DoHide()
        {
            _view.transform.localPosition = Constants.HidePosition;
        }

        private void Redirect()
        {
            Application.OpenURL(_downloadUrl);
        }
    }
}
