/*
 * Tests that a set of checkpoints links itself to its controller once activated, and that only a
 * collider tagged Player moves the controller's progress. A later checkpoint keeps its place
 * against a lower one reached afterwards. Progress is read from the controller's private index by
 * reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class CheckpointTests : EngineTest
    {
        [Fact]
        public void PlayerPassingCheckpointsKeepsTheFurthestOneAndOthersAreIgnored()
        {
            var checkpoints = new Checkpoint[3];
            for (int i = 0; i < checkpoints.Length; i++)
            {
                var go = new GameObject("Checkpoint" + i);
                go.AddComponent<BoxCollider>();
                checkpoints[i] = go.AddComponent<Checkpoint>();
                checkpoints[i].order = i;
            }
            var trial = new GameObject("Checkpoints");
            // The controller goes on an inactive object so that its checkpoints array is set
            // before it wakes; activating it afterwards is what links every checkpoint to it.
            trial.SetActive(false);
            var controller = trial.AddComponent<CheckpointController>();
            controller.checkpoints = checkpoints;
            trial.SetActive(true);
            Assert.All(checkpoints, checkpoint => Assert.Same(controller, checkpoint.controller));

            Collider traffic = new GameObject("Traffic").AddComponent<BoxCollider>();
            Collider player = new GameObject("Player") { tag = "Player" }.AddComponent<BoxCollider>();
            // A collider without the Player tag must leave progress at -1, its value before any
            // checkpoint counts.
            checkpoints[2].SendMessage("OnTriggerEnter", traffic);
            Assert.Equal(-1, Progress(controller));
            // The player reaches order 1 first and order 0 after it, so progress must stay at 1
            // rather than drop back.
            checkpoints[1].SendMessage("OnTriggerEnter", player);
            checkpoints[0].SendMessage("OnTriggerEnter", player);
            Assert.Equal(1, Progress(controller));
        }

        static int Progress(CheckpointController controller)
        {
            // Reflection on the private instance field: if it is renamed, GetField returns null
            // and the call throws instead of returning a value.
            return (int)typeof(CheckpointController).GetField("currentIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller);
        }
    }
}
