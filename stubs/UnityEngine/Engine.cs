// Stand-in for the Unity engine: the frame loop, which Unity runs itself and the host calls here as
// Engine.Step, with the plain physics (gravity, drag, the ground, triggers between upright capsules),
// the messages sent to behaviours and the coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float drag;
	}

	public class Collider : Component {
		public bool isTrigger;
		/// <summary>
		/// Only the rigidbody on this same object is found here; Unity also looks for one up the
		/// parent chain.
		/// </summary>
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody> (); } }
		internal virtual float Radius { get { return 0; } }
		internal virtual float HalfSegment { get { return 0; } } // Metade do eixo vertical da cápsula, sem as pontas.
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		internal override float Radius { get { return radius; } }
	}

	public class CapsuleCollider : Collider {
		public float radius = 0.5f;
		public float height = 2;
		internal override float Radius { get { return radius; } }
		internal override float HalfSegment { get { return Math.Max (0, height / 2 - radius); } }
	}

	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)> ();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		static double now;

		class Routine {
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public double due;
			public bool done;
		}

		public static void Reset () { // Uma cena nova e vazia.
			objects.Clear ();
			routines.Clear ();
			overlapping.Clear ();
			now = 0;
			Time.time = 0;
			Time.deltaTime = 0;
		}

		public static void Step (float deltaTime) {
			now += deltaTime;
			Time.time = (float)now;
			Time.deltaTime = deltaTime;
			List<GameObject> scene = objects.FindAll (each => each.activeInHierarchy);
			List<Collider> colliders = new List<Collider> ();
			foreach (GameObject each in scene) {
				foreach (Component component in each.components.ToArray ()) {
					if (component is Rigidbody body && !body.isKinematic) {
						Move (body, deltaTime);
					} else if (component is Collider collider) {
						colliders.Add (collider);
					}
				}
			}
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Touch (colliders [i], colliders [j]);
				}
			}
			foreach (GameObject each in scene) {
				foreach (Component component in each.components.ToArray ()) {
					if (component is MonoBehaviour behaviour && behaviour.running) {
						// Only Update is sent each step; Start is never called here, whereas Unity
						// calls it once before the first Update.
						Send (behaviour, "Update");
					}
				}
			}
			// Routines keep resuming even when their owner's object is inactive; Unity stops a
			// behaviour's coroutines when its object is deactivated.
			foreach (Routine routine in routines.ToArray ()) {
				if (!routine.done && now + 1e-6 >= routine.due) { // A folga cobre o arredondamento dos passos em float.
					Resume (routine);
				}
			}
			routines.RemoveAll (routine => routine.done);
		}

		static void Move (Rigidbody body, float deltaTime) {
			if (body.useGravity) {
				body.velocity.y -= 9.81f * deltaTime;
			}
			body.velocity = body.velocity * Math.Max (0, 1 - body.drag * deltaTime);
			Vector3 position = body.transform.position + body.velocity * deltaTime;
			SphereCollider sphere = body.GetComponent<SphereCollider> ();
			// This stub stops bodies at a floor at y = 0; Unity has no ground unless a collider is
			// there.
			float ground = sphere ? sphere.radius : 0; // Apoia no chão pelo raio da esfera.
			if (position.y < ground) {
				position.y = ground;
				body.velocity.y = Math.Max (0, body.velocity.y);
			}
			body.transform.position = position;
		}

		static void Touch (Collider a, Collider b) {
			// Trigger messages need no rigidbody here, and two solid colliders never collide,
			// unlike Unity.
			if (a.gameObject == b.gameObject || (!a.isTrigger && !b.isTrigger)) {
				return;
			}
			Vector3 pa = a.transform.position, pb = b.transform.position;
			float gap = Math.Max (0, Math.Abs (pa.y - pb.y) - a.HalfSegment - b.HalfSegment); // Distância vertical entre os eixos.
			float flat = new Vector3 (pa.x - pb.x, 0, pa.z - pb.z).magnitude;
			float reach = a.Radius + b.Radius;
			if (flat * flat + gap * gap >= reach * reach) {
				// Leaving an overlap only clears the pair; OnTriggerExit, which Unity sends, is
				// never sent here.
				overlapping.Remove ((a, b));
				return;
			}
			string message = overlapping.Add ((a, b)) ? "OnTriggerEnter" : "OnTriggerStay";
			SendAll (a.gameObject, message, b);
			SendAll (b.gameObject, message, a);
		}

		static void SendAll (GameObject target, string message, Collider other) {
			foreach (Component component in target.components.ToArray ()) {
				if (component is MonoBehaviour behaviour && behaviour.running) {
					Send (behaviour, message, other);
				}
			}
		}

		internal static void Send (MonoBehaviour behaviour, string message, params object[] arguments) {
			Type type = behaviour.GetType ();
			if (!messages.TryGetValue ((type, message), out MethodInfo method)) {
				Type[] parameters = arguments.Length == 0 ? Type.EmptyTypes : new Type[] { typeof (Collider) };
				method = type.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, parameters, null);
				messages [(type, message)] = method;
			}
			if (method != null) {
				method.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}

		internal static void Start (MonoBehaviour owner, string name, IEnumerator body) { // Roda na hora até o primeiro yield.
			Routine routine = new Routine { owner = owner, name = name, body = body };
			routines.Add (routine);
			Resume (routine);
		}

		internal static void Stop (MonoBehaviour owner, string name) {
			foreach (Routine routine in routines) {
				if (routine.owner == owner && routine.name == name) {
					routine.done = true;
				}
			}
		}

		static void Resume (Routine routine) {
			if (!routine.body.MoveNext ()) {
				routine.done = true;
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = now + (wait != null ? wait.seconds : 0); // Sem espera, volta no próximo passo.
		}
	}
}
