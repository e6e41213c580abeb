// Stand-in for the Evrario server-object library: fills mapped fields from a server JSON object.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json;

namespace Evrario
{
	public abstract class ServerObjectBase
	{
		readonly Dictionary<string, FieldInfo> m_mappings = new Dictionary<string, FieldInfo>();

		protected abstract void AddMappings();

		protected void AddMapping<T>(string key, Expression<Func<T>> field, bool required)
		{
			m_mappings[key] = (FieldInfo)((MemberExpression)field.Body).Member;
		}

		public void ReadJson(JsonElement json)
		{
			if (m_mappings.Count == 0)
			{
				AddMappings();
			}
			foreach (var mapping in m_mappings)
			{
				JsonElement value;
				if (json.TryGetProperty(mapping.Key, out value))
				{
					mapping.Value.SetValue(this, ReadValue(value, mapping.Value.FieldType));
				}
			}
		}

		static object ReadValue(JsonElement value, Type type)
		{
			if (typeof(ServerObjectBase).IsAssignableFrom(type))
			{
				var serverObject = (ServerObjectBase)Activator.CreateInstance(type);
				serverObject.ReadJson(value);
				return serverObject;
			}
			if (type.IsArray)
			{
				var array = Array.CreateInstance(type.GetElementType(), value.GetArrayLength());
				for (int i = 0; i < array.Length; i++)
				{
					array.SetValue(ReadValue(value[i], type.GetElementType()), i);
				}
				return array;
			}
			return value.Deserialize(type);
		}
	}

	public abstract class ServerObjectDocument : ServerObjectBase
	{
		public string id;

		protected override void AddMappings()
		{
			base.AddMapping<string>("id", () => this.id, false);
		}
	}
}
