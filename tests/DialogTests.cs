/*
 * Jobs 4-5: DialogManager with its handlers and views, and the bubble animation.
 */
using System;
using Launcher.Scripts.DialogSystem;
using Launcher.Scripts.DialogSystem.Bubble.Controllers;
using Launcher.Scripts.DialogSystem.Bubble.Views;
using Launcher.Scripts.DialogSystem.Dialog.Views;
using Launcher.Scripts.DialogSystem.Dialog.Views.Base;
using Launcher.Scripts.DialogSystem.Handler;
using Launcher.Utils;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Launcher.Tests
{
    public class DialogTests : PlayerTest
    {
        [Fact]
        public void ManagerShowsOneMessageAtATime()
        {
            // Builds the full graph: a pop view and its handler, three dialog views in Id01, Id02,
            // Id03 order (no button, one confirm, confirm and cancel), a DialogHandler holding
            // them, and a manager with a Canvas.
            var popText = Add<Text>("PopText");
            var popView = Add<PopView>("PopView", "txtMessage", popText);
            var pop = Add<PopHandler>("PopHandler", "view", popView);
            var texts = new[] { Add<Text>("Text1"), Add<Text>("Text2"), Add<Text>("Text3") };
            var confirm2 = Add<Button>("Confirm2");
            var confirm3 = Add<Button>("Confirm3");
            var cancel3 = Add<Button>("Cancel3");
            var view2 = Add<DialogView2>("View2", "txtMessage", texts[1], "btnConfirm", confirm2);
            var view3 = Add<DialogView3>("View3", "txtMessage", texts[2], "btnConfirm", confirm3, "btnCancel", cancel3);
            var dialogs = Add<DialogHandler>("DialogHandler",
                "views", new DialogView[] { Add<DialogView1>("View1", "txtMessage", texts[0]), view2, view3 });
            var canvas = Add<Canvas>("Canvas");
            var manager = Add<DialogManager>("DialogManager", "popHandler", pop, "dialogHandler", dialogs, "canvas", canvas);
            // After the first frame the pop view is expected to be inactive until a bubble is
            // shown.
            Player.RunFrame(1 / 60f);
            Assert.False(popView.gameObject.activeSelf);

            manager.DoBubbleMessage("saved");
            Assert.Equal("saved", popText.text);
            Assert.True(popView.gameObject.activeSelf);
            // Only one handler is in view at a time: the one shown sits at the origin while the
            // other is moved to Constants.HidePosition.
            Assert.Equal((Vector3.zero, Constants.HidePosition), (pop.transform.localPosition, dialogs.transform.localPosition));
            Assert.True(canvas.enabled);

            manager.DoDialogMessage(DialogHandler.EViewId.Id01, "plain");
            Assert.Equal("plain", texts[0].text);
            Assert.Equal((Constants.HidePosition, Vector3.zero), (pop.transform.localPosition, dialogs.transform.localPosition));

            manager.DoDialogMessage(DialogHandler.EViewId.Id02, "one button");
            // OnPointerClick fires onClick only for an enabled, interactable and active Button,
            // and the click is expected to hide the view by moving it to HidePosition.
            confirm2.OnPointerClick(new PointerEventData());
            Assert.Equal(("one button", Constants.HidePosition), (texts[1].text, view2.transform.localPosition));

            manager.DoDialogMessage(DialogHandler.EViewId.Id03, "two buttons");
            confirm3.OnPointerClick(new PointerEventData());
            Assert.Equal(("two buttons", Constants.HidePosition), (texts[2].text, view3.transform.localPosition));
            // DoShow brings view3 back so that the cancel button can be tested on its own.
            view3.DoShow();
            cancel3.OnPointerClick(new PointerEventData());
            Assert.Equal(Constants.HidePosition, view3.transform.localPosition);

            manager.HideAll();
            Assert.False(canvas.enabled);
            Assert.Equal(Constants.HidePosition, dialogs.transform.localPosition);
        }

        [Fact]
        public void UnknownViewIdThrows()
        {
            var dialogs = Add<DialogHandler>("DialogHandler");
            dialogs.DoStart();

            // A view id cast from 4 is expected to throw ArgumentOutOfRangeException; DoStart is
            // called directly because no frame runs in this test.
            Assert.Throws<ArgumentOutOfRangeException>(() => dialogs.DoUpdate((DialogHandler.EViewId)4, "lost"));
        }

        [Fact]
        public void BubbleMovesThenSnapsBackOnce()
        {
            var text = Add<Text>("Text");
            var view = Add<PopView>("PopView", "txtMessage", text);
            // The controller is a plain object rather than a component, so the test calls Update
            // itself after each frame.
            var bubble = new BubbleViewController(view);
            int completed = 0;
            bubble.Completed += () => completed++;

            bubble.Play("hello", Vector3.zero, new Vector3(0, 100, 0), 1);
            Player.RunFrame(0.5f);
            bubble.Update();
            // Half of the one-second move has passed: 0.5 / 1 of the way from y 0 to y 100 gives y
            // 50.
            Assert.Equal(("hello", new Vector3(0, 50, 0)), (text.text, view.transform.localPosition));

            Player.RunFrame(0.5f);
            bubble.Update();
            Player.RunFrame(0.5f);
            bubble.Update();
            // At 1.5 s the view is expected back at its start and Completed raised exactly once,
            // even though Update ran again after the move ended.
            Assert.Equal((Vector3.zero, 1), (view.transform.localPosition, completed));
        }
    }
}
