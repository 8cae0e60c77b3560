using System;
using UnityEngine;

namespace Example
{
	// Helpers to make the objects a scene file or a prefab would hold. Art is blank.
	public static class Scene
	{
		/// <summary>The object at a path ("UI Root/Camera/Panel"), made with its missing parents; adds the components.</summary>
		public static GameObject Obj(string path, params Type[] components)
		{
			string[] parts = path.Split('/');
			Transform t = null;
			foreach (string part in parts)
			{
				Transform next = t == null ? Root(part) : t.Find(part);
				if (next == null)
				{
					next = new GameObject(part).transform;
					if (t != null) { next.parent = t; next.gameObject.layer = t.gameObject.layer; }
				}
				t = next;
			}
			foreach (Type c in components) t.gameObject.AddComponent(c);
			return t.gameObject;
		}
		/// <summary>The same, under a given parent (a prefab being made).</summary>
		public static GameObject Obj(GameObject parent, string path, params Type[] components)
		{
			GameObject go = parent;
			foreach (string part in path.Split('/'))
			{
				Transform next = go.transform.Find(part);
				if (next == null) { next = new GameObject(part).transform; next.parent = go.transform; }
				go = next.gameObject;
			}
			foreach (Type c in components) go.AddComponent(c);
			return go;
		}

		static Transform Root(string name)
		{
			foreach (GameObject go in PlayerLoop.Objects) if (go.name == name && go.transform.parent == null) return go.transform;
			return null;
		}

		public static T Get<T>(string path) where T : Component { return Obj(path).GetComponent<T>() ?? Obj(path).AddComponent<T>(); }

		public static UILabel Label(string path, string text = "")
		{
			UILabel l = Get<UILabel>(path);
			l.text = text;
			return l;
		}

		/// <summary>An NGUI button: a sprite, a collider (clicks need it), UIButton.</summary>
		public static GameObject Button(string path)
		{
			GameObject go = Obj(path);
			foreach (Type t in new[] { typeof(UISprite), typeof(BoxCollider), typeof(UIButton) })
				if (!Has(go, t)) go.AddComponent(t);
			return go;
		}
		static bool Has(GameObject go, Type t) { foreach (Component c in go.GetComponents<Component>()) if (t.IsInstanceOfType(c)) return true; return false; }

		/// <summary>Makes a prefab: an inactive object, built, then held by Resources under its path.</summary>
		public static GameObject Prefab(string resourcePath, Action<GameObject> build)
		{
			var go = new GameObject(resourcePath.Substring(resourcePath.LastIndexOf('/') + 1));
			go.SetActive(false);
			build(go);
			Resources.Register(resourcePath, go);
			return go;
		}

		public static Sprite[] Sprites(string name, int count)
		{
			var s = new Sprite[count];
			for (int i = 0; i < count; i++) s[i] = new Sprite(name + i, 1, 1);
			return s;
		}

		/// <summary>The game camera (Camera.main), orthographic, looking at the origin.</summary>
		public static Camera MainCamera()
		{
			GameObject cam = Obj("Main Camera");
			cam.tag = "MainCamera";
			cam.transform.position = new Vector3(0, 0, -10);
			return cam.GetComponent<Camera>() ?? cam.AddComponent<Camera>();
		}
	}
}
