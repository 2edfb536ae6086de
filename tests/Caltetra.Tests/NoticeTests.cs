/*
 * Opens dialogs, a toast and the loading panel from NoticeCanvas on a booted main page, and checks
 * their texts, the callbacks they run, and what they change on the UI canvas and the gaze reticle
 * while showing. Dialogs are built with chained setters on a holder and then shown. Closing one
 * runs the chosen button's callback and restores the canvas's raycasting.
 */
using UnityEngine;
using UnityEngine.UI;
using VRBrowser;
using Xunit;

namespace Caltetra.Tests
{
    /// <summary>Issue 11, notices: NoticeCanvas with the ui_notice prefabs, from the Player's scenes.</summary>
    public class NoticeTests
    {
        [Fact]
        public void ADialogShowsItsTextsHoldsInputAndRunsTheChosenButtonsCallback()
        {
            App.BootMainPage();
            Canvas canvas = UIRoot.Instance.GetComponent<Canvas>();
            // The reticle comes from the input controller's generic config, so it is a different
            // object from anything under the UI root.
            GameObject reticle = ((InputConfigGeneric)InputController.Instance.GetInputConfig()).gazeReticle;
            string chosen = null;
            DialogPanel.Holder dialog = NoticeCanvas.Instance.DialogHolder(canvas)
                .SetTitle("Delete the video?").SetMessage("It cannot be undone.")
                .SetPositive("Delete", () => chosen = "positive").SetNegative("Keep", () => chosen = "negative");
            dialog.Show();
            Assert.True(App.RunUntil(() => App.Shows("Delete the video?")));
            Assert.True(App.Shows("It cannot be undone.") && App.Shows("Delete") && App.Shows("Keep"));
            // While a dialog is showing, the UI canvas's raycaster is disabled so that gazing at
            // the page behind it does nothing.
            Assert.False(canvas.GetComponent<GraphicRaycaster>().enabled);

            // The UI root is hidden while the dialog is still up, and the reticle must stay active
            // anyway, because the dialog still needs it.
            UIRoot.Instance.gameObject.SetActive(false);
            Assert.True(reticle.activeSelf);

            App.Click("DialogPanel(Clone)/NegativeButton");
            Assert.Equal("negative", chosen);
            Assert.False(dialog.IsShowed());
            Assert.False(App.Shows("Delete the video?"));
            Assert.True(canvas.GetComponent<GraphicRaycaster>().enabled);
            // After the dialog closes, the raycaster is back on and the reticle is off, since the
            // UI root is hidden.
            Assert.False(reticle.activeSelf);
        }

        [Fact]
        public void ADialogOpenedByAButtonsCallbackKeepsItsTextsAndCallback()
        {
            App.BootMainPage();
            Canvas canvas = UIRoot.Instance.GetComponent<Canvas>();
            bool confirmed = false;
            // The second dialog is opened from inside the first dialog's positive callback, so it
            // is shown while the first is still closing.
            NoticeCanvas.Instance.DialogHolder(canvas).SetTitle("Delete the video?")
                .SetPositive("Delete", () => NoticeCanvas.Instance.DialogHolder(canvas).SetTitle("Really delete?")
                    .SetPositive("Yes", () => confirmed = true).Show())
                .Show();
            Assert.True(App.RunUntil(() => App.Shows("Delete the video?")));

            App.Click("DialogPanel(Clone)/PositiveButton");
            // The second dialog's texts show right after the first click, so closing the first
            // must not clear the second, which uses the same panel path.
            Assert.True(App.Shows("Really delete?") && App.Shows("Yes"));
            App.Click("DialogPanel(Clone)/PositiveButton");
            Assert.True(confirmed);
            Assert.False(App.Shows("Really delete?"));
        }

        [Fact]
        public void AToastShowsItsTextGoesAfterItsTimeAndASecondOneReplacesTheFirst()
        {
            App.BootMainPage();
            ToastPanel.Holder toast = NoticeCanvas.Instance.ToastHolder();
            toast.makeToast("First notice", 3f);
            Assert.True(App.RunUntil(() => App.Shows("First notice")));
            App.Run(60);

            // A second makeToast replaces the first at once, without waiting for it to end.
            toast.makeToast("Second notice", 3f);
            Assert.True(App.Shows("Second notice"));
            Assert.False(App.Shows("First notice"));
            // 150 frames after the second call it is still shown, so its own time is counted from
            // its own call, not from the first toast.
            App.Run(150);
            Assert.True(App.Shows("Second notice"));
            Assert.True(App.RunUntil(() => !toast.IsShowing(), 60));
            Assert.False(App.Shows("Second notice"));
        }

        [Fact]
        public void TheLoadingPanelShowsItsProgressUntilHidden()
        {
            App.BootMainPage();
            LoadingPanel.Holder loading = NoticeCanvas.Instance.LoadingHolder();
            loading.ShowLoading();
            Assert.True(App.RunUntil(() => loading.IsShowing()));
            loading.UpdateProgress(0.456f);
            // 0.456 shows as 45%, not 46%, so the percentage is cut rather than rounded.
            Assert.True(App.Shows("45%"));
            loading.UpdateProgress(1.5f);
            // A progress over 1, here 1.5, is shown as 100%.
            Assert.True(App.Shows("100%"));

            loading.HideLoading();
            Assert.False(loading.IsShowing());
            Assert.False(App.Shows("100%"));
        }
    }
}
