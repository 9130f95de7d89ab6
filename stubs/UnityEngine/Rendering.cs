// Stand-in for Unity 4's rendering pieces the scripts touch, as plain data: Material (mainTexture),
// Renderer/MeshRenderer (each with its own Material), TextMesh,
// GUITexture, and Camera (Camera.main, a plain perspective projection for WorldToViewportPoint).
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		Material materialField;
		public bool enabled = true;
		public Material material
		{
			get { return materialField ?? (materialField = new Material { name = name }); }
			set { materialField = value; }
		}

		internal override void AfterClone(Func<object, object> remap)
		{
			if (materialField != null) materialField = new Material(materialField);
		}
	}
	public class MeshRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float farClipPlane = 1000f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// The active object tagged "MainCamera"; its Camera, added if the scene gave it none.
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				if (go == null) return null;
				return go.GetComponent<Camera>() ?? go.AddComponent<Camera>();
			}
		}

		// x, y in 0..1 across the view (bottom left origin), z = distance in front of the camera.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = transform.InverseTransformDirection(position - transform.position);
			float z = local.z;
			float h = z * (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180.0);
			if (Math.Abs(h) < 1e-6f) h = 1e-6f;
			return new Vector3(0.5f + local.x / (h * aspect) * 0.5f, 0.5f + local.y / h * 0.5f, z);
		}
	}
}
