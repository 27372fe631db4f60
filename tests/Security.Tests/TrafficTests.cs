using UnityEngine;
using Xunit;

namespace Security.Tests
{
    public class TrafficTests : EngineTest
    {
        [Fact]
        public void APedestrianWalksItsAnimatorAtItsBodysSpeedAndDirection()
        {
            GameObject walker = new GameObject("Pedestrian");
            Animator animator = walker.AddComponent<Animator>();
            walker.AddComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 1.5f);
            walker.AddComponent<PedestrianController>().direction = 30f;
            Engine.RunFor(2f);

            Assert.Equal(1.5f, animator.GetFloat("Speed"), 2);
            Assert.Equal(30f, animator.GetFloat("Direction"), 1);
        }
    }
}
