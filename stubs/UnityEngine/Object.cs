// Stand-in of the Unity 3.x engine (UnityEngine): Object, GameObject, Component and the scene graph, in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value ?? ""; } }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		internal virtual Object CloneObject() { Object o = (Object)MemberwiseClone(); o.destroyed = false; return o; }
		internal virtual void DestroyNow() { destroyed = true; }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (go != null) return go.CloneTree();
			Component c = original as Component;
			if (c != null) return c.gameObject.CloneTree().GetComponent(c.GetType());
			return original.CloneObject();
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (!Dead(obj)) Engine.destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + t, obj)); }
		/// <summary>
		/// allowDestroyingAssets is ignored here, so assets are destroyed as well; Unity refuses to
		/// destroy an asset unless that argument is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (!Dead(obj)) obj.DestroyNow(); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool isAsset, placeholder;
		internal bool activeSelf = true;
		/// <summary>
		/// Any string is accepted here, while Unity throws on a tag that is not defined in its tag
		/// manager.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			if (!asset) Engine.sceneObjects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return tr; } }

		public bool active
		{
			get { return activeSelf; }
			// Here only a script's first activation runs Awake, and no OnEnable or OnDisable is
			// sent; Unity 3 also sends OnEnable and OnDisable to enabled scripts each time the
			// object is switched on or off.
			set
			{
				if (activeSelf == value) return;
				activeSelf = value;
				if (value) AwakeAll();
			}
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in tr.children.ToArray()) child.go.SetActiveRecursively(state);
		}

		internal bool live { get { return !destroyed && !isAsset && activeSelf; } }

		void AwakeAll()
		{
			foreach (Component c in components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null) b.AwakeOnce();
			}
		}

		public Component AddComponent(string className)
		{
			Type t = Engine.FindType(className);
			if (t == null) {
				Debug.LogError("AddComponent: no class named " + className);
				return null;
			}
			return AddComponent(t);
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return tr;
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			Engine.InitSerializedFields(c);
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) {
				Engine.behaviours.Add(b);
				if (live) b.AwakeOnce();
			}
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		// A blank placeholder's particle system is blank too.
		public Component GetComponent(string className)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == className) return c;
			return placeholder && className == "ParticleEmitter" ? particleEmitter : null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		// The quick accessors give a blank component where the object has none (its prefab is absent).
		internal T Quick<T>() where T : Component
		{
			T c = GetComponent<T>();
			return c != null ? c : AddComponent<T>();
		}
		/// <summary>
		/// Unity gives null where the object has no renderer or collider, but here a MeshRenderer
		/// or a BoxCollider is added and returned.
		/// </summary>
		public Renderer renderer { get { Renderer r = GetComponent<Renderer>(); return r != null ? r : AddComponent<MeshRenderer>(); } }
		public Collider collider { get { Collider c = GetComponent<Collider>(); return c != null ? c : AddComponent<BoxCollider>(); } }
		public Animation animation { get { return Quick<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return Quick<ParticleEmitter>(); } }

		public void SendMessage(string methodName) { Engine.Send(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true); }

		public static GameObject Find(string name) { return Engine.Find(name); }

		// As in Unity 3 (the menus slide clones of hidden tables), the clone comes out active.
		internal GameObject CloneTree()
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyNode(map, false);
			copy.tr.localPosition = tr.position;
			copy.tr.localEulerAngles = tr.rotation.eulerAngles;
			copy.name = name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in map) Engine.RemapFields(kv.Value as Component, map);
			copy.AwakeTree();
			return copy;
		}

		GameObject CopyNode(Dictionary<Object, Object> map, bool asset)
		{
			GameObject g = new GameObject(name, asset);
			g.placeholder = placeholder;
			g.tag = tag;
			map[this] = g;
			g.tr.CopyFrom(tr);
			map[tr] = g.tr;
			foreach (Component c in components) {
				if (c == tr || c.destroyed) continue;
				Component n = c.CopyTo(g);
				g.components.Add(n);
				MonoBehaviour b = n as MonoBehaviour;
				if (b != null) Engine.behaviours.Add(b);
				map[c] = n;
			}
			foreach (Transform child in tr.children) child.go.CopyNode(map, asset).tr.SetParent(g.tr);
			return g;
		}

		void AwakeTree()
		{
			if (live) AwakeAll();
			foreach (Transform child in tr.children.ToArray()) child.go.AwakeTree();
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			foreach (Transform child in tr.children.ToArray()) child.go.DestroyNow();
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			if (tr.parent != null) tr.parent.children.Remove(tr);
			Engine.sceneObjects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public override string name { get { return go.name; } set { go.name = value; } }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tr; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Animation animation { get { return go.animation; } }
		public ParticleEmitter particleEmitter { get { return go.particleEmitter; } }
		public Component GetComponent(string className) { return go.GetComponent(className); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }

		// Engine components copy themselves whole; scripts copy their public fields, as Unity serializes them.
		internal virtual Component CopyTo(GameObject target)
		{
			Component c = (Component)MemberwiseClone();
			c.go = target;
			c.destroyed = false;
			return c;
		}

		internal override void DestroyNow()
		{
			destroyed = true;
			if (go != null) go.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public bool useGUILayout = true;

		internal void AwakeOnce()
		{
			if (awoken) return;
			awoken = true;
			Engine.CallMessage(this, "Awake");
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }

		internal override Component CopyTo(GameObject target)
		{
			MonoBehaviour b = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
			b.go = target;
			b.enabled = enabled;
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					f.SetValue(b, f.GetValue(this));
			return b;
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTr;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Vector3 localEuler;

		public Transform parent
		{
			get { return parentTr; }
			set
			{
				Vector3 p = position;
				SetParent(value);
				position = p;
			}
		}

		internal void SetParent(Transform p)
		{
			if (parentTr != null) parentTr.children.Remove(this);
			parentTr = p;
			if (p != null) p.children.Add(this);
		}

		internal void CopyFrom(Transform o)
		{
			localPosition = o.localPosition;
			localScale = o.localScale;
			localEuler = o.localEuler;
		}

		public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = value; } }
		public Quaternion localRotation { get { return Quaternion.Euler(localEuler); } set { localEuler = value.eulerAngles; } }
		public Quaternion rotation { get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; } }
		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { localEuler = parentTr == null ? value : value - parentTr.eulerAngles; }
		}
		public Vector3 lossyScale { get { return parentTr == null ? localScale : Vector3.Scale(parentTr.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTr == null ? localPosition : parentTr.TransformPoint(localPosition); }
			set { localPosition = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
		}

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = rotation.inverse * (p - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		/// <summary>
		/// Both overloads add the turn to the stored Euler angles one component at a time. Unity
		/// instead combines the turn with the current rotation in the object's own space, so the
		/// results differ once the stored angles and the turn mix axes.
		/// </summary>
		public void Rotate(float x, float y, float z) { localEuler = localEuler + new Vector3(x, y, z); }
		public void Rotate(Vector3 axis, float angle) { localEuler = localEuler + axis.normalized * angle; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 v, Space relativeTo)
		{
			position = position + (relativeTo == Space.World ? v : rotation * v);
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg;
			float pitch = -(float)Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			eulerAngles = new Vector3(pitch, yaw, 0);
		}

		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		public void DetachChildren() { foreach (Transform c in children.ToArray()) c.parent = null; }

		// A child that the absent scene or prefab would hold is made as a blank placeholder.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.go.name == part) { next = c; break; }
				if (next == null) {
					GameObject g = new GameObject(part, go.isAsset);
					g.activeSelf = t.go.activeSelf;
					g.placeholder = true;
					g.tr.SetParent(t);
					next = g.tr;
				}
				t = next;
			}
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }
	}
}
