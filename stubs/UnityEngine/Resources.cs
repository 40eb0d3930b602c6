// Stand-in for Unity's Resources, Texture2D and Sprite: textures are the PNG files in the
// Resources folder beside the program, read for their name and size alone.
using System;
using System.Buffers.Binary;
using System.IO;

namespace UnityEngine
{
	public class Texture2D : Object
	{
		public int width, height;
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		/// <summary>Fails on a missing texture or a rect larger than it.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			if (texture == null) {
				throw new ArgumentNullException(nameof(texture));
			}
			if (rect.x + rect.width > texture.width || rect.y + rect.height > texture.height) {
				throw new ArgumentException("Could not create sprite: rect is outside of texture " + texture.name);
			}
			return new Sprite { name = texture.name, texture = texture };
		}
	}

	public static class Resources
	{
		/// <summary>Returns the texture Resources/PATH.png, sized from its PNG header, or null.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) {
				return null;
			}
			byte[] header = new byte[24];
			using (FileStream stream = File.OpenRead(file)) {
				stream.ReadExactly(header);
			}
			return new Texture2D {
				name = path,
				width = BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(16)),
				height = BinaryPrimitives.ReadInt32BigEndian(header.AsSpan(20))
			};
		}
	}
}
