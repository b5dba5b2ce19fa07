// Stand-in for Unity's asset types (engine not available): plain holders of the values the game
// sets and reads; nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public partial class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public partial class Sprite : Object
	{
		/// <summary>
		/// A fixed 100 by 100 default that can be set, unlike Unity, where a sprite's rect is
		/// read-only and comes from the sprite itself.
		/// </summary>
		public Rect rect { get; set; } = new Rect(0, 0, 100, 100);
	}

	public partial class Shader : Object
	{
		/// <summary>
		/// Always gives a new shader, unlike Unity, which returns null when no shader has that
		/// name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public partial class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader { get; set; }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; name = source.name; color = source.color; mainTexture = source.mainTexture; props = new Dictionary<string, object>(source.props); }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetColor(string name, Color value) { props[name] = value; }
		public Color GetColor(string name) { return props.TryGetValue(name, out var v) && v is Color c ? c : Color.white; }
		public void SetTexture(string name, Texture value) { props[name] = value; }
		public Texture GetTexture(string name) { return props.TryGetValue(name, out var v) ? v as Texture : null; }
		public void SetFloat(string name, float value) { props[name] = value; }
		public float GetFloat(string name) { return props.TryGetValue(name, out var v) && v is float f ? f : 0f; }
		internal override Object CloneAsset()
		{
			var m = new Material(this);
			return m;
		}
	}
}
