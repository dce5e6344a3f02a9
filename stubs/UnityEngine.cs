// Stand-in for the Unity engine and TextMeshPro: what these scripts call, and PlayerLoop to run them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(Object obj) => PlayerLoop.destroyed.Add(obj);
	}

	public class GameObject : Object
	{
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new();
		public bool activeSelf { get; private set; } = true;

		public GameObject()
		{
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if (enabling)
			{
				// Only this object's own components get OnEnable, and deactivating sends no
				// OnDisable; Unity also enables active children and sends OnDisable on
				// deactivation.
				components.ToList().ForEach(component => PlayerLoop.Send(component, "OnEnable"));
			}
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(required.type.IsInstanceOfType))
				{
					AddComponent(required.type);
				}
			}
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeSelf)
			{
				PlayerLoop.Send(component, "OnEnable");
			}
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T[] GetComponentsInChildren<T>(bool includeInactive) => includeInactive || gameObject.activeSelf
			? gameObject.components.OfType<T>().Concat(transform.children.SelectMany(child => child.GetComponentsInChildren<T>(includeInactive))).ToArray()
			: [];
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get;
			set
			{
				field?.children.Remove(this);
				field = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>
		/// This only relinks; Unity's SetParent keeps the world position by default by changing the
		/// local values.
		/// </summary>
		public void SetParent(Transform value) => parent = value;
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Each yield waits one frame whatever is yielded, and nothing is returned; Unity waits on
		/// WaitForSeconds or nested routines and returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				PlayerLoop.coroutines.Add(routine);
			}
		}
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => new(0, 0, 0);
		public static Vector3 one => new(1, 1, 1);
	}

	public record struct Quaternion(float x, float y, float z, float w)
	{
		public static Quaternion identity => new(0, 0, 0, 1);
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName) => layerName switch
		{
			"Default" => 0, "TransparentFX" => 1, "Ignore Raycast" => 2, "Water" => 4, "UI" => 5, _ => -1
		};
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Log(message);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float unscaledDeltaTime;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Sprite : Object { }

	public class Animator : Component
	{
		public readonly List<int> triggers = new();

		/// <summary>
		/// string.GetHashCode differs between runs in .NET, unlike Unity's fixed hash, so ids match
		/// only within one run.
		/// </summary>
		public static int StringToHash(string name) => name.GetHashCode();
		public void SetTrigger(int id) => triggers.Add(id);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent(Type type) : Attribute
	{
		public readonly Type type = type;
	}

	public class SerializeField : Attribute { }

	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new();
		internal static readonly List<IEnumerator> coroutines = new();
		internal static readonly List<Object> destroyed = new();

		// As a scene loads: inactive while the fields are set, then activated.
		public static T Load<T>(Action<T> setFields) where T : MonoBehaviour
		{
			var go = new GameObject();
			go.SetActive(false);
			var behaviour = go.AddComponent<T>();
			setFields(behaviour);
			go.SetActive(true);
			return behaviour;
		}

		// One frame: Update on active objects, the coroutines, then the Destroys.
		public static void Frame(float seconds)
		{
			Time.unscaledDeltaTime = seconds;
			// Objects are chosen by activeSelf, so a child under an inactive parent still updates
			// here, unlike Unity.
			foreach (var component in objects.Where(go => go.activeSelf).SelectMany(go => go.components).ToList())
			{
				Send(component, "Update");
			}
			foreach (var routine in coroutines.ToList())
			{
				if (!routine.MoveNext())
				{
					coroutines.Remove(routine);
				}
			}
			foreach (GameObject go in destroyed)
			{
				go.transform.parent = null;
				go.transform.GetComponentsInChildren<Transform>(true).ToList().ForEach(t => objects.Remove(t.gameObject));
			}
			destroyed.Clear();
		}

		internal static void Send(Component target, string message) =>
			target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount = 1;
		public Sprite sprite;
	}

	public class Mask : Component { }
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		Action calls;

		public void AddListener(Action call) => calls += call;
		public void Invoke() => calls?.Invoke();
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }

	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace TMPro
{
	public class TextMeshProUGUI : UnityEngine.Component
	{
		public string text;
	}
}
