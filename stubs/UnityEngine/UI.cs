// Stand-in for the Unity engine's UI (UnityEngine.UI), scene loading (UnityEngine.SceneManagement),
// event data (UnityEngine.EventSystems) and the UnityEngine.Rendering namespace. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public struct ColorBlock {
		public Color normalColor;
		public Color highlightedColor;
	}

	public class Button : Component {
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
		public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white };

		public class ButtonClickedEvent {
			private Action listeners;

			public void AddListener (Action call) { listeners += call; }

			/// <summary>A click: the host calls it.</summary>
			public void Invoke () { listeners?.Invoke (); }
		}
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
		public int buildIndex;
	}

	public static class SceneManager {
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static Scene active;

		public static Scene GetActiveScene () { return active; }

		/// <summary>Engine side: the host adds a scene's builder under the next build index.</summary>
		public static int Add (string name, Action build) {
			scenes.Add (new KeyValuePair<string, Action> (name, build));
			return scenes.Count - 1;
		}

		/// <summary>Destroys the active scene's objects and builds the scene anew.</summary>
		public static void LoadScene (int buildIndex) {
			foreach (GameObject o in Engine.objects.ToList ()) Object.Destroy (o);
			active = new Scene { name = scenes[buildIndex].Key, buildIndex = buildIndex };
			scenes[buildIndex].Value ();
		}
	}
}

namespace UnityEngine.EventSystems {

	public class BaseEventData { }
}

namespace UnityEngine.Rendering {

	// A C# namespace exists only with a type in it; nothing uses this one.
	internal static class Namespace { }
}
