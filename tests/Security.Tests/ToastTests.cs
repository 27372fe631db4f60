/*
 * Checks that toasts sharing one placement are shown one at a time. The manager shows the first
 * toast it gets and holds the rest. Once a shown toast hides, the manager waits and then shows the
 * next toast by priority, so a higher-priority toast goes ahead of one that was queued earlier. A
 * toast shown on top is moved to a separate canvas while it shows and returned to the root
 * afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class ToastTests : EngineTest
    {
        /// <summary>
        /// Records the text of each toast the manager hands it, so the test can read the order of
        /// showing; Done hides the toast the way a dismissal would.
        /// </summary>
        class NoteToast : AdvancedToast
        {
            public readonly List<string> shown = new List<string>();
            protected override void PostShow(ToastData data) { shown.Add(((Note)data).text); }
            public void Done() { Hide(); }
        }

        class Note : AdvancedToast.ToastData
        {
            public string text;
        }

        static Note Data(string text, AdvancedToastsManager.ToastPriority priority)
        {
            return new Note { text = text, toastType = typeof(NoteToast), placement = AdvancedToastsManager.ToastPlacement.CarProgress, priority = priority };
        }

        [Fact]
        public void ToastsOfAPlacementShowOneAtATimeByPriorityWithTheWaitBetween()
        {
            GameObject root = new GameObject("Toasts", typeof(Canvas));
            NoteToast toast = new GameObject("note").AddComponent<NoteToast>();
            toast.transform.SetParent(root.transform);
            AdvancedToastsManager manager = root.AddComponent<AdvancedToastsManager>();
            // Once the manager is added, the child toast stays inactive until something is shown.
            Assert.False(toast.gameObject.activeSelf);

            manager.ShowToast(Data("progress 1", AdvancedToastsManager.ToastPriority.UnlockProgress));
            manager.ShowToast(Data("progress 2", AdvancedToastsManager.ToastPriority.UnlockProgress));
            // Three requests in one frame: the first is shown at once, and progress 2 and the
            // higher-priority complete toast wait behind it.
            manager.ShowToastOnTop(Data("complete", AdvancedToastsManager.ToastPriority.UnlockComplete));
            Assert.True(toast.gameObject.activeSelf);
            Assert.Equal(new[] { "progress 1" }, toast.shown);

            // One second after hiding, nothing is shown yet; 0.6 s more (1.6 s in all) brings up
            // complete ahead of the earlier-queued progress 2.
            toast.Done();
            Engine.RunFor(1f);
            Assert.False(toast.gameObject.activeSelf);
            Engine.RunFor(0.6f);
            Assert.Equal(new[] { "progress 1", "complete" }, toast.shown);
            // An on-top toast shows under TopToastsCanvas, and the next ordinary toast puts it
            // back under the root.
            Assert.Equal("TopToastsCanvas", toast.transform.parent.name);
            toast.Done();
            Engine.RunFor(1.6f);
            Assert.Equal(new[] { "progress 1", "complete", "progress 2" }, toast.shown);
            Assert.Same(root.transform, toast.transform.parent);
        }
    }
}
