// Stand-in for the Unity engine: objects, components, the transform hierarchy and behaviours with
// their coroutines, the plainest form that lets the scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Only a null reference is false here; Unity also treats a destroyed object as false.
		/// </summary>
		public static implicit operator bool (Object exists) { return !ReferenceEquals (exists, null); } // Verdadeiro quando existe.
	}

	public class GameObject : Object {
		public int layer;
		public Transform transform { get; private set; }
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			if (value == active) {
				return;
			}
			active = value;
			// Deactivating sends no OnDisable, which Unity would send.
			if (activeInHierarchy) { // Acorda os comportamentos que passam a estar ativos.
				foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour> ()) {
					behaviour.Activate ();
				}
			}
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Instance | BindingFlags.Public)) { // Como o serializador: listas públicas vazias em vez de nulas.
				if (field.FieldType.IsArray && field.GetValue (component) == null) {
					field.SetValue (component, Array.CreateInstance (field.FieldType.GetElementType (), 0));
				}
			}
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && activeInHierarchy) {
				behaviour.Activate ();
			}
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default (T);
		}

		public T GetComponentInChildren<T> () {
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found [0] : default (T);
		}

		public T[] GetComponentsInChildren<T> () { // O próprio objeto primeiro, depois os filhos em profundidade, só os ativos.
			List<T> found = new List<T> ();
			Collect (found);
			return found.ToArray ();
		}

		void Collect<T> (List<T> found) {
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component component in components) {
				if (component is T) {
					found.Add ((T)(object)component);
				}
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Collect (found);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }
	}

	public class Transform : Component {
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }

		/// <summary>
		/// No scale exists in this stub, so positions come out as if every scale were one.
		/// </summary>
		public Vector3 position { // Posição no mundo.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation { // Rotação no mundo.
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public void SetParent (Transform newParent) { // Mantém a posição no mundo.
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			if (parent != null) {
				parent.children.Remove (this);
			}
			parent = newParent;
			if (parent != null) {
				parent.children.Add (this);
			}
			position = worldPosition;
			rotation = worldRotation;
		}

		public void Translate (Vector3 translation) { // No espaço do próprio transform.
			position = position + rotation * translation;
		}
	}

	public sealed class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component {
		bool awoken;

		internal void Activate () {
			if (!awoken) {
				awoken = true;
				Engine.Send (this, "Awake");
			}
			Engine.Send (this, "OnEnable");
		}

		internal bool running { get { return awoken && gameObject.activeInHierarchy; } }

		public void StartCoroutine (string methodName) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Engine.Start (this, methodName, (IEnumerator)method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null));
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Start (this, null, routine);
		}

		public void StopCoroutine (string methodName) {
			Engine.Stop (this, methodName);
		}
	}
}
