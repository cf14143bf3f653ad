// Stand-in for the Unity engine (ScriptableObject): plain data objects; CreateInstance runs Awake and OnEnable.
using System;

namespace UnityEngine
{
	public partial class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			var so = (T)Activator.CreateInstance(typeof(T), true);
			so.name = "";
			Engine.InitSerializedFields(so);
			Engine.assets.Add(so);
			Engine.Call(so, "Awake");
			Engine.Call(so, "OnEnable");
			return so;
		}
	}
}
