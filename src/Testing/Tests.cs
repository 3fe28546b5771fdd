namespace Testing
{
	/// <summary>
	/// Base of the in-game suites that Tester runs; it counts assertions. No method here may
	/// contain "Test", since Tester runs those.
	/// </summary>
	public abstract class Tests
	{
		private int passed;
		private int total;

		protected void Assert(bool condition)
		{
			total++;
			if (condition)
			{
				passed++;
			}
		}

		public string GetAssertionStatus()
		{
			return passed + "/" + total;
		}
	}
}
