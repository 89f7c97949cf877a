// Stand-in for the Unity engine's built-in components and assets: Camera, Renderer, Material,
// Rigidbody, Collision, ParticleSystem, AudioClip, AudioSource, AudioListener, Canvas, CanvasGroup
// and Sprite. Nothing is drawn and no sound reaches a device: a played sound prints one line.
using System;
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {
		public Color backgroundColor;

		public static Camera main {
			get { return Engine.objects.Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c && c.enabled && c.gameObject.activeInHierarchy); }
		}
	}

	public class Renderer : Component {
		private Material shared;
		private bool instanced;

		/// <summary>As in the engine, reading it gives this renderer its own copy of a shared material.</summary>
		public Material material {
			get {
				if (!instanced && shared != null) {
					shared = new Material (shared);
					instanced = true;
				}
				return shared;
			}
			set {
				shared = value;
				instanced = false;
			}
		}
	}

	public class Material : Object {
		public Color color = Color.white;

		public Material () { }

		public Material (Material source) {
			name = source.name;
			color = source.color;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
	}

	public class Collision {
		public Collision (GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
	}

	public class ParticleSystem : Component { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public float volume = 1f;

		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) {
			Console.WriteLine ("Sound: " + clip + " at " + (volume * volumeScale).ToString ("0.##"));
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1f;
		public static bool pause;
	}

	public class Canvas : Behaviour { }

	public class CanvasGroup : Component {
		public float alpha = 1f;
	}

	public class Sprite : Object { }
}
