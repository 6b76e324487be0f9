/*
 * Gives access to the TestData asset; every Instance read calls Resources.Load again, and the
 * result is null when no such asset of this type loads.
 */
using UnityEngine;
using System.Collections.Generic;
using yX.Injectors;

[ExportPreResource("TestData")]
public class TestScriptableObject : ScriptableObject {
	public List<int> intList;
	private static TestScriptableObject _instance;

	static TestScriptableObject Create(){
		return Resources.Load("TestData", typeof(TestScriptableObject)) as TestScriptableObject;
	}

	public static TestScriptableObject Instance{
		get{
			return _instance = Create();
		}
	}

}
