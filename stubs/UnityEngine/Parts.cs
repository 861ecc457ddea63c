// Stand-ins for the parts that hold state for the scripts and the player's screen, drawing and
// playing nothing: Animator, ParticleSystem, Renderer, Light, Material, Camera, AudioSource, assets
// and Texture2D, whose frame is blank but whose JPEG is real.
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	/// <summary>
	/// Its events call functionName on the animated object when the clip plays past their time.
	/// </summary>
	public class AnimationClip : Object
	{
		public readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			events.Add(evt);
		}
	}

	/// <summary>
	/// Records its parameters, triggers and played states; plays the clip of a state's or trigger's
	/// name from clips.
	/// </summary>
	public class Animator : Behaviour
	{
		public List<AnimationClip> clips = new List<AnimationClip>();
		public List<string> triggers = new List<string>();
		public string state;
		Dictionary<string, int> integers = new Dictionary<string, int>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		AnimationClip playing;
		float clipTime;

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { int value; return integers.TryGetValue(name, out value) ? value : 0; }

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			Begin(name);
		}

		public void Play(string stateName)
		{
			state = stateName;
			Begin(stateName);
		}

		void Begin(string name)
		{
			foreach (var clip in clips)
				if (clip.name == name)
				{
					playing = clip;
					clipTime = 0f;
				}
		}

		internal void Tick()
		{
			if (playing == null) return;
			var from = clipTime;
			clipTime += Time.deltaTime;
			foreach (var evt in playing.events.ToArray())
				if (evt.time >= from && evt.time < clipTime) gameObject.SendMessage(evt.functionName);
		}

		internal override void OnCloned()
		{
			triggers = new List<string>(triggers);
			integers = new Dictionary<string, int>(integers);
			bools = new Dictionary<string, bool>(bools);
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Camera : Behaviour { }

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	/// <summary>
	/// Plays nothing: it keeps its clip and the last clip played once.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }
		public AudioClip lastOneShot { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			lastOneShot = oneShot;
		}
	}

	public enum TextureFormat { RGB24 = 3 }

	public class Texture2D : Object
	{
		readonly int width;
		readonly int height;
		readonly byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		/// <summary>
		/// The stand-in renderer's frame is blank: the pixels stay black.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }

		public void Apply() { }

		public byte[] EncodeToJPG()
		{
			using (var stream = new MemoryStream())
			{
				new ImageWriter().WriteJpg(pixels, width, height, ColorComponents.RedGreenBlue, stream, 75);
				return stream.ToArray();
			}
		}
	}
}
