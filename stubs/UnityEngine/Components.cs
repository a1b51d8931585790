// Stand-in for the Unity engine: built-in components and assets. No physics, rendering or sound:
// they keep the values that the scripts set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
	}

	public class Collider : Component { }
	public class CapsuleCollider : Collider { }
	public class ParticleSystem : Component { }

	// What a collision message carries; the host or a test makes it, as there is no physics engine.
	public class Collision
	{
		public GameObject gameObject;
		public Vector3 relativeVelocity;
		public Collision(GameObject other, Vector3 relativeVelocity) { gameObject = other; this.relativeVelocity = relativeVelocity; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();
		public string state { get; private set; }		// the state last crossfaded to
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0; }
		public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
		public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }
		public float GetLayerWeight(int layerIndex) { float v; return weights.TryGetValue(layerIndex, out v) ? v : 0; }
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AnimationClip : Object { }

	// Plays with no sound: what it plays is listed in Host.Played.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		float playingUntil;
		public bool isPlaying { get { return clip != null && Time.realtime < playingUntil; } }
		public void Play() { playingUntil = Time.realtime + clip.length; Host.Played.Add(clip); }
		public void PlayOneShot(AudioClip oneShot) { Host.Played.Add(oneShot); }
	}

	public class Camera : Behaviour
	{
		// The first enabled camera tagged "MainCamera".
		public static Camera main { get { return Host.Live().Where(g => g.tag == "MainCamera").SelectMany(g => g.components).OfType<Camera>().FirstOrDefault(c => c.enabled); } }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { Vector2 v; offsets.TryGetValue(propertyName, out v); return v; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
	}
}
