/*
 * Groups motions and raises OnMotionsEnd once the count of added motions still running drops to
 * zero. Each motion's end event lowers that count by one.
 */
using System.Collections.Generic;

namespace Motions {

	public class MotionsCollection {

		public delegate void MotionsCollectionEventHandler();
		public event MotionsCollectionEventHandler OnMotionsEnd;

		private readonly List<Motion> motions = new List<Motion>();
		private int running;

		public Motion this[int index] {
			get { return motions[index]; }
		}

		public void AddMotion(Motion motion) {
			motions.Add(motion);
			running++;
			motion.OnMotionEnd += ended => {
				running--;
				if (running == 0 && OnMotionsEnd != null) {
					OnMotionsEnd();
				}
			};
		}
	}
}
