// Stand-in for UnityEngine.JsonUtility: hands the work on to System.Text.Json, serializing what Unity serializes
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions Compact = CreateOptions(false);
		static readonly JsonSerializerOptions Pretty = CreateOptions(true);

		public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? Pretty : Compact);

		public static T FromJson<T>(string json) => string.IsNullOrEmpty(json) ? default : JsonSerializer.Deserialize<T>(json, Compact);

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			var chain = new List<Type>();
			for (Type t = type; t != typeof(object); t = t.BaseType) chain.Insert(0, t);
			foreach (Type t in chain)
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsNotSerialized && !field.IsInitOnly && (field.IsPublic || field.IsDefined(typeof(SerializeField), true))) yield return field;
		}

		static JsonSerializerOptions CreateOptions(bool indented)
		{
			var resolver = new DefaultJsonTypeInfoResolver();
			resolver.Modifiers.Add(UnityFields);
			var options = new JsonSerializerOptions { WriteIndented = indented, TypeInfoResolver = resolver, NumberHandling = JsonNumberHandling.AllowReadingFromString };
			options.Converters.Add(new LenientStringConverter());
			return options;
		}

		static void UnityFields(JsonTypeInfo info)
		{
			// Dictionaries and other collection kinds skip this modifier and are written by
			// System.Text.Json as usual, whereas Unity's serializer leaves dictionary fields out;
			// fields of any class type are walked here, while Unity needs [Serializable] on that
			// class.
			if (info.Kind != JsonTypeInfoKind.Object || info.Type.IsPrimitive) return;
			info.Properties.Clear();
			foreach (FieldInfo f in SerializedFields(info.Type))
			{
				JsonPropertyInfo property = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
				property.Get = o => f.GetValue(o);
				property.Set = (o, v) => f.SetValue(o, v);
				info.Properties.Add(property);
			}
			Type type = info.Type;
			if (info.CreateObject == null && !type.IsAbstract && !type.IsInterface) info.CreateObject = () => Activator.CreateInstance(type, true);
		}

		sealed class LenientStringConverter : JsonConverter<string>
		{
			public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
			{
				if (reader.TokenType == JsonTokenType.Number || reader.TokenType == JsonTokenType.True || reader.TokenType == JsonTokenType.False)
					using (JsonDocument doc = JsonDocument.ParseValue(ref reader)) return doc.RootElement.GetRawText();
				return reader.GetString();
			}

			public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options) => writer.WriteStringValue(value ?? "");
		}
	}
}
