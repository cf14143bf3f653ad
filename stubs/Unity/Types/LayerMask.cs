// Stand-in for the Unity engine (UnityEngine.LayerMask): a fixed table of the 32 layer names, settable by scene builders.
using System;

namespace UnityEngine
{
	[Serializable]
	public partial struct LayerMask
	{
		int m_Mask;

		static readonly string[] layerNames = DefaultNames();
		static string[] DefaultNames()
		{
			string[] names = new string[32];
			for (int i = 0; i < 32; i++) names[i] = "";
			names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
			return names;
		}

		public int value { get => m_Mask; set => m_Mask = value; }
		public static implicit operator int(LayerMask mask) => mask.m_Mask;
		public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

		/// <summary>
		/// Unity has no runtime call to rename layers; this stub keeps the names in one static
		/// table shared by every caller.
		/// </summary>
		public static void SetLayerName(int layer, string name)
		{
			if (layer < 0 || layer > 31) throw new ArgumentOutOfRangeException(nameof(layer));
			layerNames[layer] = name ?? "";
		}
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			return Array.IndexOf(layerNames, layerName);
		}
		public static int GetMask(params string[] layerNames)
		{
			if (layerNames == null) throw new ArgumentNullException(nameof(layerNames));
			int mask = 0;
			foreach (string n in layerNames)
			{
				int layer = NameToLayer(n);
				if (layer != -1) mask |= 1 << layer;
			}
			return mask;
		}
		public override string ToString() => m_Mask.ToString();
	}
}
