// Stand-in for Unity's Transform (not Unity itself): position under a parent, scale and a rotation
// about Y only, which is all a 2D game on the XY plane turns by.
using System;

namespace UnityEngine {
	public class Transform : Component {
		/// <summary>
		/// Setting it keeps the local values.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		float localYaw;

		Vector3 lossyScale {
			get { return parent is null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		float yaw {
			get { return (parent is null ? 0 : parent.yaw) + localYaw; }
		}

		public Vector3 position {
			get { return parent is null ? localPosition : parent.position + parent.Turn(Vector3.Scale(parent.lossyScale, localPosition), 1); }
			set {
				if (parent is null) {
					localPosition = value;
					return;
				}
				Vector3 local = parent.Turn(value - parent.position, -1), scale = parent.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Vector3 eulerAngles {
			get { return new Vector3(0, (yaw % 360 + 360) % 360, 0); }
			set { localYaw = value.y - (parent is null ? 0 : parent.yaw); }
		}

		/// <summary>
		/// Moves in local space: turned with the object, not scaled.
		/// </summary>
		public void Translate(Vector3 translation) {
			position += Turn(translation, 1);
		}

		Vector3 Turn(Vector3 v, float sign) {
			double angle = sign * yaw * Math.PI / 180;
			float cos = (float)Math.Round(Math.Cos(angle), 6), sin = (float)Math.Round(Math.Sin(angle), 6);
			return new Vector3(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
		}
	}
}
