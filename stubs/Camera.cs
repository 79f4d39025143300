// Stand-in for Unity's Camera: main is the live camera tagged MainCamera; screen points map plainly.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		/// <summary>A plain mapping: one screen pixel is one world unit from the camera's position.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + position; }
	}
}
