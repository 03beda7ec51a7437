// Stand-in for the Unity engine's physics, reduced to what the scripts use: colliders as boxes
// (BoxCollider with its center and size, any other collider a unit box, all placed and scaled by
// their transform), Rigidbody.position, trigger messages when two boxes start to overlap and one of
// them has a Rigidbody, and a CharacterController that stands on the ground plane y = 0.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		static long count;
		internal readonly long id = ++count;
		public bool enabled = true;

		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}

		// The box's world-space bounds: its eight corners placed by the transform.
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 half = LocalSize / 2f;
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = LocalCenter + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
				Vector3 p = transform.TransformPoint(corner);
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}

	public sealed class MeshCollider : Collider { }

	public sealed class Rigidbody : Component
	{
		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}
	}

	public sealed class CharacterController : Collider
	{
		public float height = 2f;

		internal override Vector3 LocalSize { get { return new Vector3(1f, height, 1f); } }

		public bool isGrounded { get { return transform.position.y - height / 2f <= 0.001f; } }

		// Moves by the given offset and stops on the ground.
		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			transform.position = new Vector3(p.x, Math.Max(p.y, height / 2f), p.z);
		}
	}

	static class Physics
	{
		const float Cell = 4f;
		static HashSet<long> touching = new HashSet<long>();

		internal static void Reset() { touching = new HashSet<long>(); }

		// Finds the pairs of boxes that overlap now and sends OnTriggerEnter for those that did not
		// overlap on the last frame. A grid over x and z keeps the search near each box.
		internal static void Step()
		{
			List<Collider> live = new List<Collider>();
			List<Vector3> mins = new List<Vector3>(), maxs = new List<Vector3>();
			List<Rigidbody> bodies = new List<Rigidbody>();
			Dictionary<long, List<int>> grid = new Dictionary<long, List<int>>();
			HashSet<long> now = new HashSet<long>();
			List<(int, int)> entered = new List<(int, int)>();
			foreach (Collider collider in Engine.colliders)
			{
				if (!collider.enabled || collider.destroyed || !collider.gameObject.inScene || !collider.gameObject.activeInHierarchy) continue;
				Vector3 min, max;
				collider.Bounds(out min, out max);
				int index = live.Count;
				live.Add(collider);
				mins.Add(min);
				maxs.Add(max);
				bodies.Add(collider.attachedRigidbody);
				for (long cx = (long)Math.Floor(min.x / Cell); cx <= (long)Math.Floor(max.x / Cell); cx++)
					for (long cz = (long)Math.Floor(min.z / Cell); cz <= (long)Math.Floor(max.z / Cell); cz++)
					{
						long key = cx * 1000003L + cz;
						List<int> cell;
						if (!grid.TryGetValue(key, out cell)) grid[key] = cell = new List<int>();
						foreach (int other in cell)
						{
							if (bodies[other] == null && bodies[index] == null || bodies[other] == bodies[index]) continue;
							if (!Overlap(mins[other], maxs[other], min, max)) continue;
							long pair = Math.Min(live[other].id, collider.id) << 32 | Math.Max(live[other].id, collider.id);
							if (now.Add(pair) && !touching.Contains(pair)) entered.Add((other, index));
						}
						cell.Add(index);
					}
			}
			touching = now;
			foreach ((int a, int b) in entered)
			{
				Enter(live[a], bodies[a], live[b]);
				Enter(live[b], bodies[b], live[a]);
			}
		}

		static bool Overlap(Vector3 minA, Vector3 maxA, Vector3 minB, Vector3 maxB)
		{
			return minA.x < maxB.x && minB.x < maxA.x && minA.y < maxB.y && minB.y < maxA.y && minA.z < maxB.z && minB.z < maxA.z;
		}

		// The message goes to the scripts on the collider's object and on its Rigidbody's object.
		static void Enter(Collider collider, Rigidbody body, Collider other)
		{
			if (collider.destroyed || other.destroyed) return;
			Deliver(collider.gameObject, other);
			if (body != null && body.gameObject != collider.gameObject) Deliver(body.gameObject, other);
		}

		static void Deliver(GameObject go, Collider other)
		{
			foreach (Component component in go.components.ToArray())
				if (component is MonoBehaviour script && script.awake) Engine.Send(script, "OnTriggerEnter", other);
		}
	}
}
