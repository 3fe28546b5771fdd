using Assets.Framework.Classes.Experiments;
using Example;
using Framework.Extensions;
using Framework.InteractionSystem;
using Framework.Sharing;
using Framework.StatSystem;
using Framework.Utility;
using Project.Sound;
using Testing.StatSystem;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FrameworkTests : LevelTest
    {
        private class CountingEffect : StatEffect
        {
            public int applied;
            public int updates;

            public override void Apply(Attributes attributes)
            {
                applied++;
            }

            public override void Update()
            {
                updates++;
            }
        }

        [Fact]
        public void AttributesHoldStatsAndTakeModifiersAndEffects()
        {
            var player = Find("Player");
            var attributes = player.GetComponent<Attributes>();
            var unknown = new StatType.Id();
            Assert.Equal(4, attributes.stats.Count);
            Assert.Equal(5f, attributes.GetStat(StatType.Example).GetValue());
            Assert.Equal(1f, attributes.GetStat(unknown).GetValue());
            Assert.Equal(7f, attributes.GetStat(unknown, 7f).GetValue());
            Assert.Same(attributes.GetStat(StatType.WalkSpeed), attributes.GetStat(unknown, StatType.WalkSpeed, 7f));
            Assert.Equal(7f, attributes.GetStat(unknown, unknown, 7f).GetValue());
            player.Interact(new SendModifier(StatType.WalkSpeed, new StatTests.AddModifier(2f)));
            Assert.Equal(3f, attributes.GetStat(StatType.WalkSpeed).GetValue());
            var effect = new CountingEffect();
            player.Interact(new ApplyStatEffect(effect));
            Play(3);
            Assert.Equal(1, effect.applied);
            Assert.Equal(3, effect.updates);
        }

        [Fact]
        public void TesterRunsTheSuitesOnlyWhenTicked()
        {
            Assert.DoesNotContain("assertions", Printed);
            Level.test = true;
            Scene.Load(0);
            Assert.Matches(@"StatTests assertions ([1-9]\d*)/\1 passed\.", Printed);
        }

        [Fact]
        public void TimersStartCompleteOrCountUpToTheirEnd()
        {
            var cooldown = new UnityTimer(0.03f, true);
            var duration = new UnityTimer(0.03f, false);
            Assert.True(cooldown.IsComplete());
            duration.Advance();
            Assert.False(duration.IsComplete());
            duration.Advance();
            Assert.True(duration.IsComplete());
            Assert.Equal(0.03f, duration.GetCurrent());
            cooldown.Reset();
            Assert.False(cooldown.IsComplete());
        }

        [Fact]
        public void WithNoMediatorProvidedAnnouncementsReachNobody()
        {
            ServiceLocator<ActionMediator, NullActionMediator>.Provide(null);
            Play(1, "Fire2");
            Assert.DoesNotContain("Sound: hum", Printed);
            Assert.Empty(Object.FindObjectsOfType<SoundRingEffect>());
        }
    }
}
