// A plain stand-in of the Unity engine: objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = source.Copy(null, map);
			foreach (Component c in map.Values.OfType<Component>())
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					object value = f.GetValue(c);
					if (value != null && map.ContainsKey(value)) f.SetValue(c, map[value]);
				}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Enter(copy);
			return original is GameObject ? copy : (Object)map[original];
		}

		public static void Destroy(Object obj)
		{
			// Given a component, this stub queues its whole GameObject for removal at the frame's
			// end, unlike Unity, which destroys just that component.
			if (obj != null) Engine.destroyed.Add(obj as GameObject ?? ((Component)obj).gameObject);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, awake;
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.Enter(this);
		}

		GameObject(bool active) { activeSelf = active; }

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.Wake(this);
			// No OnDisable is sent here, unlike Unity, which sends it to each enabled behaviour it
			// deactivates.
			if (was && !activeInHierarchy) Engine.Sleep();
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject g in Engine.objects)
				if (g.name == path[0] && (path.Length == 1 || g.transform.parent == null) && g.activeInHierarchy)
				{
					Transform found = path.Length == 1 ? g.transform : g.transform.Find(string.Join("/", path.Skip(1)));
					if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
				}
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			// Serializable fields, such as a GUIStyle, are filled as the inspector fills them.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.GetValue(c) == null && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(f.FieldType) && f.FieldType.GetConstructor(Type.EmptyTypes) != null)
					f.SetValue(c, Activator.CreateInstance(f.FieldType));
			// Unlike Unity, which runs Awake and OnEnable on a new component of an active object
			// at once, this stub sends neither here.
			components.Add(c);
			return c;
		}

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		internal IEnumerable<GameObject> Hierarchy()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.Hierarchy()) yield return g;
		}

		internal GameObject Copy(Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(activeSelf) { name = name };
			map[this] = copy;
			foreach (Component c in components)
			{
				Component cc = c.Clone();
				cc.gameObject = copy;
				copy.components.Add(cc);
				map[c] = cc;
			}
			copy.transform = (Transform)map[transform];
			copy.transform.children = new List<Transform>();
			copy.transform.parentTransform = parent;
			if (parent != null) parent.children.Add(copy.transform);
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public bool active { get { return gameObject.activeSelf; } set { gameObject.SetActive(value); } }
		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.Step(new Engine.Routine { owner = this, body = routine }); }
		public void StartCoroutine(string methodName) { StartCoroutine(methodName, null); }

		public void StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.Method(GetType(), methodName);
			object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			if (result is IEnumerator routine) StartCoroutine(routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			// Parents' scale is left out here, unlike Unity, whose world position also applies it.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : new Quaternion(-parent.rotation.x, -parent.rotation.y, -parent.rotation.z, parent.rotation.w) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set
			{
				Quaternion p = parent == null ? Quaternion.identity : parent.rotation;
				localRotation = new Quaternion(-p.x, -p.y, -p.z, p.w) * value.normalized;
			}
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.name == part)) == null) return null;
			return t;
		}

		public Transform FindChild(string name) { return Find(name); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}
}
