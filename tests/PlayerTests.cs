using System;
using System.IO;
using System.Linq;
using Framework.Extensions;
using Framework.InteractionSystem;
using Framework.Sharing;
using Project.Actors;
using Project.Effects;
using Project.Player;
using Project.Sound;
using Project.Triggers;
using Project.World;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class PlayerTests : LevelTest
    {
        private readonly GameObject player;

        public PlayerTests()
        {
            player = Find("Player");
        }

        [Fact]
        public void MovePushesThePlayerAndAnimatesIt()
        {
            var visual = player.transform.FindChild("Visual");
            var animator = visual.GetComponent<Animator>();
            Play(10, "Horizontal=-1");
            Assert.True(player.transform.position.x < -0.5f);
            Assert.Equal(3, animator.GetInteger("state"));
            Assert.Equal(player.GetComponent<Rigidbody>().velocity.magnitude * 0.15f, animator.speed, 4);
            Assert.Equal(-1f, visual.localScale.x);
            Play(10);
            Assert.Equal(1, animator.GetInteger("state"));
            Assert.Equal(-1f, visual.localScale.x);
        }

        [Fact]
        public void HumShowsARingAndRaisesTheTilesWithinRange()
        {
            var tiles = UnityEngine.Object.FindObjectsOfType<Loadable>();
            Play(1);
            Assert.All(tiles, t => Assert.False(t.GetComponent<MeshRenderer>().enabled));
            Assert.All(tiles, t => Assert.Equal(t.GetStartPosition().y - 10f, t.transform.position.y));
            Play(1, "Fire2");
            Assert.Contains("Sound: hum at (0.00, 0.00, 0.00)", Printed);
            var ring = UnityEngine.Object.FindObjectsOfType<SoundRingEffect>().Single();
            Play(12);
            Assert.Equal(1f + 0.48f * 20f, ring.transform.localScale.x, 3);
            Assert.Equal(0.52f, ring.GetComponent<SpriteRenderer>().color.a, 3);
            Play(13);
            Assert.Empty(UnityEngine.Object.FindObjectsOfType<SoundRingEffect>());
            Play(30);
            Assert.Equal(9, tiles.Count(t => t.loaded));
            foreach (var tile in tiles)
            {
                bool near = Vector3.Distance(tile.GetStartPosition(), Vector3.zero) < 10f;
                Assert.Equal(near, tile.loaded);
                Assert.Equal(near, tile.GetComponent<MeshRenderer>().enabled);
                Assert.Equal(near, tile.transform.position.Equals(tile.GetStartPosition()));
            }
        }

        [Fact]
        public void MelodyFreezesTheEnemyForItsTime()
        {
            var enemy = Find("Enemy");
            player.transform.position = new Vector3(10.5f, 0f, 0f);
            Play(1, "Fire1");
            Assert.Contains("Sound: freeze melody at (10.50, 0.00, 0.00)", Printed);
            Assert.Single(UnityEngine.Object.FindObjectsOfType<SoundRingEffect>());
            var note = UnityEngine.Object.FindObjectsOfType<SongNoteEffect>().Single();
            Assert.Same(player.transform, note.transform.parent);
            player.transform.position = new Vector3(11f, 0f, 3f);
            Play(10);
            Assert.Contains("Sound: alert", Printed);
            Assert.True(note.transform.localPosition.y > 1f);
            Assert.True(note.GetComponent<SpriteRenderer>().color.a < 1f);
            Play(235);
            Assert.Equal(new Vector3(16f, 0f, 0f), enemy.transform.position);
            Play(10);
            Assert.True(enemy.transform.position.x < 16f);
        }

        [Fact]
        public void ASecondSongWhileFrozenDoesNotExtendTheFreeze()
        {
            var enemy = Find("Enemy");
            player.transform.position = new Vector3(11f, 0f, 3f);
            Play(1, "Fire1");
            Play(160, "Fire1");
            Assert.Equal(2, Printed.Split("Sound: freeze melody").Length - 1);
            Play(100);
            Assert.True(enemy.transform.position.x < 16f);
        }

        [Fact]
        public void DeathSinksTheTilesAndReloadsTheLevel()
        {
            Play(1, "Fire2");
            Play(40);
            var tiles = UnityEngine.Object.FindObjectsOfType<Loadable>();
            Assert.Equal(9, tiles.Count(t => t.loaded));
            player.Interact(new Woundable.DeadAction());
            Play(1);
            Assert.Equal(8, tiles.Count(t => t.loaded));
            Play(1);
            Assert.Equal(3, tiles.Count(t => t.loaded));
            Play(1);
            Assert.Equal(0, tiles.Count(t => t.loaded));
            Play(96);
            Assert.Same(player, Find("Player"));
            Play(3);
            Assert.NotSame(player, Find("Player"));
            Assert.Equal(0, Find("Player").GetComponent<Woundable>().wounds);
            Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<Loadable>(), t => t.loaded);
        }

        [Fact]
        public void DialogShowsALineAtATimeWhileInputIsFrozen()
        {
            var lines = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Intro.txt")).Split('\n');
            var text = Find("Dialog Text").GetComponent<Text>();
            var animator = player.transform.FindChild("Visual").GetComponent<Animator>();
            Play(25, "Horizontal=1");
            Assert.Null(Find("Dialog Trigger"));
            Assert.Equal(lines[0], text.text);
            Play(5, "Horizontal=1");
            Assert.Equal(1, animator.GetInteger("state"));
            for (int i = 1; i < lines.Length; i++)
            {
                Play(3, "Submit");
                Play(1);
                Assert.Equal(lines[i], text.text);
            }
            Play(1, "Submit");
            Play(1);
            Assert.Equal(string.Empty, text.text);
            Play(2, "Horizontal=1");
            Assert.Equal(3, animator.GetInteger("state"));
        }

        [Fact]
        public void AMissingDialogFreezesNothing()
        {
            player.Interact(new DialogTrigger.StartDialogAction("Missing"));
            Play(5, "Horizontal=-1");
            Assert.True(player.transform.position.x < 0f);
        }

        [Fact]
        public void TheDoorLoadsTheNextLevel()
        {
            Play(30, "Horizontal=-1");
            Assert.Equal(1, Application.loadedLevel);
        }

        [Fact]
        public void ResetPutsActorsBackAndClearsWounds()
        {
            var enemy = Find("Enemy");
            Play(10, "Horizontal=1");
            enemy.transform.position = new Vector3(20f, 0f, 5f);
            player.Interact(new Woundable.HurtAction(enemy.GetComponent<EnemyChaseMover>(), 1f, enemy.transform.position));
            Assert.Equal(1, player.GetComponent<Woundable>().wounds);
            ServiceLocator<ActionMediator, NullActionMediator>.Get().Announce(new PlayerDeathHandler.ResetLevelAction());
            Assert.Equal(Vector3.zero, player.transform.position);
            Assert.Equal(Vector3.zero, player.GetComponent<Rigidbody>().velocity);
            Assert.Equal(0, player.GetComponent<Woundable>().wounds);
            Assert.Equal(new Vector3(16f, 0f, 0f), enemy.transform.position);
        }

        [Fact]
        public void SpritesTakeOnlyTheCamerasPitch()
        {
            Find("Main Camera").transform.rotation = Quaternion.Euler(new Vector3(30f, 40f, 10f));
            Play(1);
            var forward = player.transform.FindChild("Visual").forward;
            Assert.Equal(0f, forward.x, 4);
            Assert.Equal(-0.5f, forward.y, 4);
            Assert.Equal(30f, player.transform.FindChild("Visual").rotation.eulerAngles.x, 3);
        }
    }
}
