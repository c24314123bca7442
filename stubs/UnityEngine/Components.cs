// Stands in for the Unity engine's built-in components and physics: Renderer, Camera, AudioClip,
// AudioSource, ParticleSystem, Collider, SphereCollider, Ray, RaycastHit, Physics, and the coroutine
// yield types WaitForSeconds and Coroutine.
using System.Collections;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		// The first active object tagged MainCamera that has (or is given) a Camera.
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		// The ray starts at the screen point in the world; Physics.Raycast hits the touched object.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 origin = transform.position;
			return new Ray(new Vector3(origin.x + position.x, origin.y + position.y, origin.z), Vector3.forward);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		private bool playing;

		public bool isPlaying
		{
			get { return playing; }
		}

		public void Play()
		{
			playing = true;
		}

		public void Pause()
		{
			playing = false;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f;
		public float startLifetime = 1f;
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		// Hits the object the host touches when it is active, has an enabled collider and its
		// layer is in the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			GameObject target = EngineHost.touchTarget;
			if (target == null || !target.activeInHierarchy || !EngineHost.InScene(target) || (layerMask & (1 << target.layer)) == 0)
			{
				return false;
			}
			foreach (Component c in target.components)
			{
				if (c is Collider && !c.destroyed && ((Collider)c).enabled)
				{
					hitInfo.collider = (Collider)c;
					hitInfo.point = target.transform.position;
					return true;
				}
			}
			return false;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float resumeAt;
		internal int advancedFrame;
		internal bool done;
	}
}
