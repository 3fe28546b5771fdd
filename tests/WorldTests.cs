/*
 * Level tests that advance the simulation by a set number of frames with Play and then check world
 * state. One test follows a trap's collider through its timed on/off cycle and the steam, sound
 * and loading that switching on triggers. The other announces a load action through the shared
 * mediator and checks which Loadable objects end up loaded.
 */
using System.Linq;
using Framework.InteractionSystem;
using Framework.Sharing;
using Project.Constructs;
using Project.Effects;
using Project.Sound;
using Project.World;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class WorldTests : LevelTest
    {
        [Fact]
        public void TrapCyclesWithSteam()
        {
            var trap = Find("Trap");
            var collider = trap.GetComponent<BoxCollider>();
            // The collider stays off for the first 150 frames and turns on at frame 151.
            Play(150);
            Assert.False(collider.enabled);
            Play(1);
            Assert.True(collider.enabled);
            var steam = Object.FindObjectsOfType<SteamBurstEffect>().Single();
            Assert.Same(trap.transform, steam.transform.parent);
            Assert.Equal(new Vector3(7f, -0.3f, 0f), steam.transform.position);
            Play(1);
            Assert.Single(Object.FindObjectsOfType<SoundRingEffect>());
            Assert.Contains("Sound: steam at (7.00, -0.30, 0.00)", Printed);
            // Only the Loadables starting at x 6 and x 8 are loaded, in that order.
            Assert.Equal(new[] { 6f, 8f }, Object.FindObjectsOfType<Loadable>().Where(t => t.loaded).Select(t => t.GetStartPosition().x));
            Play(48);
            Assert.True(collider.enabled);
            Play(1);
            // The collider stays on for 50 frames, and the steam is gone one frame after it
            // switches off.
            Assert.False(collider.enabled);
            Play(1);
            Assert.Empty(Object.FindObjectsOfType<SteamBurstEffect>());
            Play(99);
            Assert.False(collider.enabled);
            Play(1);
            // The off period then lasts 100 frames.
            Assert.True(collider.enabled);
        }

        [Fact]
        public void LoaderRaisesStrictlyWithinRangeOfRestPositions()
        {
            Play(1);
            ServiceLocator<ActionMediator, NullActionMediator>.Get().Announce(new WorldLoader.LoadFromPositionAction(new Vector3(0f, -1f, 0f), 2f));
            var loaded = Object.FindObjectsOfType<Loadable>().Where(t => t.loaded).ToArray();
            // With range 2, only the Loadable starting exactly at the announced position is
            // loaded.
            Assert.Equal(new Vector3(0f, -1f, 0f), loaded.Single().GetStartPosition());
        }
    }
}
