// Stand-in for the Unity engine (ScriptableObject): plain data objects; CreateInstance runs Awake and OnEnable.
using System;

namespace UnityEngine
{
	public partial class ScriptableObject : Object
	{
		public ScriptableObject() { }

		public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
		public static ScriptableObject CreateInstance(Type type)
		{
			if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract) { Debug.LogError("Instance of " + type + " couldn't be created."); return null; }
			var so = (ScriptableObject)Activator.CreateInstance(type, true);
			so.name = "";
			Engine.InitSerializedFields(so);
			Engine.assets.Add(so);
			Engine.Call(so, "Awake");
			Engine.Call(so, "OnEnable");
			return so;
		}
	}
}
