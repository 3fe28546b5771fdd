/*
 * Keeps an object lowered and hidden until a WorldLoader marks it loaded, then eases it up to its
 * resting place; when it is unloaded, it eases back down and hides. It registers itself with the
 * loader on start, and it stores the resting place as an offset from a required parent, so the
 * resting place follows a moving parent.
 */
using Framework.Entities;
using UnityEngine;

namespace Project.World
{
	public class Loadable : CoreBehaviour
	{
		public float loadTime = 10;
		public float unloadTime = 5;
		public float loadDownDistance = 10;

		Vector3 truePosition;
		new Renderer renderer;
		
		public bool loaded;
		Vector3 localOffset;

		public Vector3 GetStartPosition()
		{
			return this.truePosition;
		}

		public void SetLoaded(bool loaded)
		{
			this.loaded = loaded;
		}

		protected override void InnerAwake()
		{
		}
		
		protected override void InnerStart()
		{
			localOffset = transform.position - transform.parent.position;
			truePosition = transform.parent.position + localOffset;
			Vector3 downPosition = truePosition + Vector3.up * -loadDownDistance;

			transform.position = downPosition;

			renderer = this.GetComponent<MeshRenderer>();

			if (renderer == null)
			{
				renderer = this.GetComponent<SpriteRenderer>();
			}

			renderer.enabled = false;

			Announce(new WorldLoader.AddLoadableAction(this));
		}

		protected void LateUpdate()
		{
			truePosition = transform.parent.position + localOffset;
			Vector3 downPosition = truePosition + Vector3.up * -loadDownDistance;

			if (loaded)
			{
				if (Vector3.Distance(transform.position, truePosition) > 0.01f)
				{
					// Each frame this closes a fraction of the gap equal to deltaTime times
					// loadTime, e.g. 0.02 and 10 close 20%, and it snaps once within 0.01.
					transform.position = Vector3.Lerp(transform.position, truePosition, Time.deltaTime * loadTime);
				}

				else
				{
					transform.position = truePosition;
				}

				renderer.enabled = true;
			}

			else
			{
				if (Vector3.Distance(downPosition, transform.position) > 0.01f)
				{
					transform.position = Vector3.Lerp(transform.position, downPosition, Time.deltaTime * unloadTime);
				}

				else
				{
					// The renderer is hidden only after the object reaches the lowered position,
					// so the sinking stays visible.
					renderer.enabled = false;
				}
			}
		}
	}
}
