/*
 * Resolves URIs to objects. A path whose first segment is Command yields an AbsCommand built from
 * the type name in the last segment and cached in commandDict, with its public fields filled from
 * the query string. Any other URI goes to _Get.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using Jalrinor.Commands;
using Jalrinor.Unity;

public class ShooterUnityManager : AbsUnityManager<ShooterUnityManager>
{
	public const string COMMAND = "Command";
	public const string DATA = "Data";

	public Dictionary<string, AbsCommand> commandDict = new Dictionary<string, AbsCommand>();
	
	public virtual T Get<T>(Uri uri) where T : class
	{
		if (uri != null) {
			var paths = GetPaths(uri);
			switch (paths[0]) {
			case COMMAND:
				var command = GetCommand(paths[paths.Length - 1]);
				var q = uri.Query;
				if (!string.IsNullOrEmpty(q)) {
					var commandType = command.GetType();
					if (q.StartsWith("?")) {
						q = q.Substring(1);
					}
					var arr = q.Split('&');
					for (int i = 0; i < arr.Length; i ++) {
						// The split limit of 2 keeps any later '=' inside the value. The value is
						// unescaped and converted to the field's type, so "?count=3&label=a%20b"
						// sets an int field count to 3 and label to "a b".
						var parameters = arr[i].Split(new char[] { '=' }, 2);
						SetValue(command, commandType, parameters[0], Uri.UnescapeDataString(parameters[1]));
					}
				}
				return command as T;
			}
		}
		return this._Get<T>(uri);
	}

	AbsCommand GetCommand(string name)
	{
		AbsCommand command = null;
		if (!commandDict.TryGetValue(name, out command)) {
			var type = Type.GetType(name);
			if (type == null || type.IsAbstract || !typeof(AbsCommand).IsAssignableFrom(type)) {
				throw new ArgumentException(name);
			}
			command = Activator.CreateInstance(type) as AbsCommand;
			// Cached instances are reused, so fields set by an earlier query persist into later
			// calls.
			commandDict[name] = command;
		}
		return command;
	}

	void SetValue(AbsCommand command, Type type, string name, string value)
	{
		var field = type.GetField(name);
		field.SetValue(command, Convert.ChangeType(value, field.FieldType));
	}

}
