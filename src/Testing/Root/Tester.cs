/*
 * When test is set, finds each type in this assembly that has a namespace and derives from Tests,
 * creates one instance of it, and runs each public method whose name contains Test between Setup
 * and Shutdown. It then logs what GetAssertionStatus returns.
 */
using Framework.Entities;
using UnityEngine;
using System.Reflection;
using System;
using Framework.Extensions;
using Framework.Utility;
using System.Linq;

namespace Testing.Root
{
	public class Tester : MonoBehaviour
	{
		public bool test;

		protected void Awake()
		{
			if (!this.test)
			{
				return;
			}
		
			Debug.LogWarning("Testing...");

			Type[] types = Assembly.GetExecutingAssembly().GetTypes();
			types = types.Where(i => i.Namespace != null && i.IsSubclassOf(typeof(Tests))).ToArray();

			for (int i = 0; i < types.Length; i ++)
			{
				var tester = Activator.CreateInstance(types[i]);

				MethodInfo[] methods = types[i].GetMethods();
				MethodInfo setup = types[i].GetMethod("Setup");
				MethodInfo shutdown = types[i].GetMethod("Shutdown");

				// One instance is shared by all of a type's methods, so TestA and TestB run as
				// Setup, TestA, Shutdown, Setup, TestB, Shutdown.
				methods = methods.Where(m => m.Name != null && m.Name.Contains("Test")).ToArray();

				for (int j = 0; j < methods.Length; j++)
				{
					if (setup != null)
					{
						setup.Invoke(tester, null);
					}

					methods[j].Invoke(tester, null);

					if (shutdown != null)
					{
						shutdown.Invoke(tester, null);
					}
				}

				MethodInfo status = types[i].GetMethod("GetAssertionStatus");

				Debug.LogWarning(types[i].Name + " assertions " + status.Invoke(tester, null) + " passed.");
			}
		}
	}
}
