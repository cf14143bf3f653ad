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

		public static string ToJson(object obj, bool prettyPrint)
		{
			if (obj == null) return "";
			return JsonSerializer.Serialize(obj, obj.GetType(), prettyPrint ? Pretty : Compact);
		}

		public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			return JsonSerializer.Deserialize(json, type, Compact);
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			var chain = new List<Type>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType) chain.Insert(0, t);
			foreach (Type t in chain)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsNotSerialized || field.IsInitOnly) continue;
					if (field.IsPublic || field.IsDefined(typeof(SerializeField), true)) yield return field;
				}
			}
		}

		static JsonSerializerOptions CreateOptions(bool indented)
		{
			var resolver = new DefaultJsonTypeInfoResolver();
			resolver.Modifiers.Add(UnityFields);
			var options = new JsonSerializerOptions
			{
				WriteIndented = indented,
				TypeInfoResolver = resolver,
				NumberHandling = JsonNumberHandling.AllowReadingFromString,
			};
			options.Converters.Add(new LenientStringConverter());
			return options;
		}

		static void UnityFields(JsonTypeInfo info)
		{
			if (info.Kind != JsonTypeInfoKind.Object || info.Type.IsPrimitive) return;
			info.Properties.Clear();
			foreach (FieldInfo field in SerializedFields(info.Type))
			{
				FieldInfo f = field;
				JsonPropertyInfo property = info.CreateJsonPropertyInfo(f.FieldType, f.Name);
				property.Get = o => f.GetValue(o);
				property.Set = (o, v) => f.SetValue(o, v);
				info.Properties.Add(property);
			}
			if (info.CreateObject == null && !info.Type.IsAbstract && !info.Type.IsInterface)
			{
				Type type = info.Type;
				info.CreateObject = () => Activator.CreateInstance(type, true);
			}
		}

		sealed class LenientStringConverter : JsonConverter<string>
		{
			public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
			{
				switch (reader.TokenType)
				{
					case JsonTokenType.String: return reader.GetString();
					case JsonTokenType.Null: return null;
					case JsonTokenType.True: return "true";
					case JsonTokenType.False: return "false";
					case JsonTokenType.Number:
						using (JsonDocument doc = JsonDocument.ParseValue(ref reader)) return doc.RootElement.GetRawText();
					default: throw new JsonException("Cannot read " + reader.TokenType + " as a string");
				}
			}

			public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
			{
				writer.WriteStringValue(value ?? "");
			}
		}
	}
}
