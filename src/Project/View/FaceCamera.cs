/*
 * After other updates, copies the main camera's pitch and zeroes yaw and roll, so the object tilts
 * with the camera without turning.
 */
using Framework.Entities;
using UnityEngine;

namespace Project.View
{	
	public class FaceCamera : MonoBehaviour
	{
		Transform camera;

		protected void Awake()
		{
			camera = GameObject.Find("Main Camera").transform;
		}

		protected void LateUpdate()
		{
			transform.forward = camera.forward;
			transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, 0, 0));
		}
	}
}
