using Framework.StatSystem;
using System;

namespace Testing.StatSystem
{
	/// <summary>
	/// The stat system's rules, run in game by Tester.
	/// </summary>
	public class StatTests : Tests
	{
		/// <summary>
		/// Adds its strength to the value so far.
		/// </summary>
		public class AddModifier : Modifierlike
		{
			private float strength;

			public AddModifier(float strength)
			{
				this.strength = strength;
			}

			public virtual float Apply(ModifiableVariable variable)
			{
				return variable.GetCurrentValue() + strength;
			}

			public float GetStrength()
			{
				return strength;
			}
		}

		/// <summary>
		/// Multiplies the value so far by its strength. As a subclass of AddModifier it shows that
		/// RemoveModifier matches the exact type only.
		/// </summary>
		public class MultiplyModifier : AddModifier
		{
			public MultiplyModifier(float strength) : base(strength)
			{
			}

			public override float Apply(ModifiableVariable variable)
			{
				return variable.GetCurrentValue() * GetStrength();
			}
		}

		private Stat stat;

		public void Setup()
		{
			stat = new Stat("Speed", 2f);
		}

		public void SuperstatModifiersApplyFirstInOrderTest()
		{
			var superstat = new Stat(0f);
			superstat.AddModifier(new AddModifier(1f));
			stat.SetSuperstat(superstat);
			stat.AddModifier(new MultiplyModifier(3f));
			stat.AddModifier(new AddModifier(1f));
			Assert(stat.GetValue() == 10f);
			Assert(stat.GetValue() == 10f);
			Assert(stat.GetModifiers().Count == 3);
		}

		public void SelfAsSuperstatThrowsTest()
		{
			try
			{
				stat.SetSuperstat(stat);
				Assert(false);
			}
			catch (ArgumentException)
			{
				Assert(true);
			}
		}

		public void RemoveModifierMatchesExactTypeAndStrengthTest()
		{
			stat.AddModifier(new MultiplyModifier(1f));
			stat.AddModifier(new AddModifier(2f));
			stat.AddModifier(new AddModifier(1f));
			stat.RemoveModifier<AddModifier>(3f);
			Assert(stat.GetModifiers().Count == 3);
			stat.RemoveModifier<AddModifier>(1f);
			Assert(stat.GetValue() == 4f);
			Assert(stat.GetModifiers().Count == 2);
		}

		public void ConversionsTest()
		{
			stat.AddModifier(new AddModifier(0.9f));
			float value = stat;
			int truncated = stat;
			Assert(value == 2.9f);
			Assert(truncated == 2);
			Assert((int)new Stat(-2.9f) == -2);
		}
	}
}
