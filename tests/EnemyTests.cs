using Framework.Extensions;
using Project.Actors;
using Project.Player;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EnemyTests : LevelTest
    {
        private readonly GameObject player;
        private readonly GameObject enemy;

        public EnemyTests()
        {
            player = Find("Player");
            enemy = Find("Enemy");
        }

        [Fact]
        public void EnemySensesWhatTheWallDoesNotHide()
        {
            player.transform.position = new Vector3(10.5f, 0f, 0f);
            Play(10);
            Assert.DoesNotContain("alert", Printed);
            Assert.Equal(Vector3.zero, enemy.GetComponent<Rigidbody>().velocity);
            player.transform.position = new Vector3(11f, 0f, 3f);
            Play(10);
            Assert.Contains("Sound: alert at (16.00, 0.00, 0.00)", Printed);
            Assert.True(enemy.GetComponent<Rigidbody>().velocity.x < 0f);
        }

        [Fact]
        public void SensorIgnoresItsOwnTeamAndForgetsAfterTwoSeconds()
        {
            var body = enemy.GetComponent<Rigidbody>();
            player.GetComponent<ActorClassifier>().teamNumber = 1;
            player.transform.position = new Vector3(11f, 0f, 3f);
            Play(10);
            Assert.Equal(Vector3.zero, body.velocity);
            player.GetComponent<ActorClassifier>().teamNumber = 0;
            Play(10);
            player.transform.position = new Vector3(30f, 0f, 0f);
            Play(95);
            var velocity = body.velocity;
            Play(1);
            Assert.NotEqual(velocity, body.velocity);
            Play(10);
            velocity = body.velocity;
            Play(1);
            Assert.Equal(velocity, body.velocity);
        }

        [Fact]
        public void EnemyChasesLeapsAndHurts()
        {
            player.transform.position = new Vector3(11f, 0f, 3f);
            for (int i = 0; i < 200 && !Printed.Contains("Sound: angry"); i++)
            {
                Play(1);
            }
            Assert.True(Vector3.Distance(enemy.transform.position, player.transform.position) <= 3.2f);
            Assert.Equal(-1f, enemy.transform.FindChild("Visual").localScale.x);
            Play(20);
            Assert.Contains("Player hurt by: Enemy", Printed);
            Assert.Equal(1, player.GetComponent<Woundable>().wounds);
        }

        [Fact]
        public void TheTrapWoundsWithKnockback()
        {
            player.transform.position = new Vector3(7.5f, 0f, 0f);
            Play(145);
            Assert.Equal("Wounds: 0/3", Find("Wounds Text").GetComponent<UnityEngine.UI.Text>().text);
            Play(10);
            Assert.Contains("Player hurt by: Trap", Printed);
            Assert.Equal("Wounds: 1/3", Find("Wounds Text").GetComponent<UnityEngine.UI.Text>().text);
            Assert.True(player.transform.position.x > 7.6f);
        }

        [Fact]
        public void WoundableTakesOtherTeamsOnlyOutsideItsGraceTime()
        {
            var woundable = player.GetComponent<Woundable>();
            var teammate = player.GetComponent<PlayerMover>();
            var foe = enemy.GetComponent<EnemyChaseMover>();
            player.Interact(new Woundable.HurtAction(teammate, 1f, Vector3.zero));
            Assert.Equal(0, woundable.wounds);
            player.Interact(new Woundable.HurtAction(foe, 1f, Vector3.zero));
            player.Interact(new Woundable.HurtAction(foe, 1f, Vector3.zero));
            Assert.Equal(1, woundable.wounds);
            Play(52);
            player.Interact(new Woundable.HurtAction(foe, 1f, Vector3.zero));
            Assert.Equal(2, woundable.wounds);
            Assert.False(player.GetComponent<PlayerDeathHandler>().dead);
            Play(52);
            player.Interact(new Woundable.HurtAction(foe, 1f, Vector3.zero));
            Assert.True(player.GetComponent<PlayerDeathHandler>().dead);
        }

        [Fact]
        public void EnemyDiesOnTheTrapOnce()
        {
            enemy.transform.position = new Vector3(7.5f, 0f, 0f);
            Play(160);
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(Printed, "Sound: enemy death"));
            Assert.Null(Find("Enemy"));
        }
    }
}
