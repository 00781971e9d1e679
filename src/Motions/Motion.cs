using UnityEngine;

namespace Motions {

	/// <summary>
	/// A value that runs from one vector to another over a time, on the object it was added to.
	/// </summary>
	public class Motion : MonoBehaviour {

		public enum MotionType {Abstract}
		public enum BehaviourType {FromTo}
		public enum FunctionType {SquareRoot}

		public delegate void MotionEventHandler(Motion motion);
		public event MotionEventHandler OnMotionEnd;

		public Vector3 AbstractVector { get; private set; }

		private Vector3 from;
		private Vector3 to;
		private float time;
		private float startTime;
		private bool loop;
		private bool destroyOnEnd;

		/// <summary>
		/// An Abstract motion moves nothing: its AbstractVector is read by the caller.
		/// </summary>
		public static Motion AddMotion(GameObject gObj, MotionType motionType, BehaviourType behaviourType, FunctionType functionType,
		                               float time, float delay, Vector3 from, Vector3 to, bool loop, bool destroyOnEnd) {
			Motion motion = gObj.AddComponent<Motion>();
			motion.from = from;
			motion.to = to;
			motion.time = time;
			motion.startTime = Time.time + delay;
			motion.loop = loop;
			motion.destroyOnEnd = destroyOnEnd;
			motion.AbstractVector = from;
			return motion;
		}

		void Update() {
			float progress = Mathf.Clamp01((Time.time - startTime) / time);
			AbstractVector = Vector3.Lerp(from, to, Mathf.Sqrt(progress));
			if (progress < 1) {
				return;
			}
			if (loop) {
				startTime = Time.time;
				return;
			}
			enabled = false;
			if (OnMotionEnd != null) {
				OnMotionEnd(this);
			}
			if (destroyOnEnd) {
				Destroy(this);
			}
		}
	}
}
