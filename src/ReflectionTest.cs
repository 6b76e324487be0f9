/*
 * Times six ways of writing the same public int field a million times each, run once in Start,
 * with each variant between a StartTrace and a StopTrace of the same label. The variants are
 * direct assignment, GetField on every pass, a cached FieldInfo, GetFieldYx on every pass, lookups
 * through nested dictionaries, and a cached GetFieldYx result.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Collections.Generic;
using Jalrinor.Cs.Reflections;

public class ReflectionTest : MonoBehaviour {

	void Start () {
        TestClass testClass = new TestClass();

        Jalrinor.Devs.Profiler.StartTrace("Set value");
        for (int i = 0; i < 1000000; i++)
        testClass.testInt = 1;
        Jalrinor.Devs.Profiler.StopTrace("Set value");

        Jalrinor.Devs.Profiler.StartTrace("Set value reflect");
        for (int i = 0; i < 1000000; i++)
        testClass.GetType().GetField("testInt").SetValue(testClass, 1);
        Jalrinor.Devs.Profiler.StopTrace("Set value reflect");

        Jalrinor.Devs.Profiler.StartTrace("Set value reflect cache");
        FieldInfo fieldInfo = testClass.GetType().GetField("testInt");
        for (int i = 0; i < 1000000; i++)
        fieldInfo.SetValue(testClass, 1);
        Jalrinor.Devs.Profiler.StopTrace("Set value reflect cache");

        Jalrinor.Devs.Profiler.StartTrace("Set value reflect yx");
        for (int i = 0; i < 1000000; i++)
        testClass.GetType().GetFieldYx("testInt").SetValue(testClass, 1);
        Jalrinor.Devs.Profiler.StopTrace("Set value reflect yx");

        Jalrinor.Devs.Profiler.StartTrace("Set value reflect yx test");
        // The dictionary setup and the attribute read below sit inside the trace, so their one-off
        // cost is counted with the loop.
        FieldInfo aaa = testClass.GetType().GetField("testInt");

        Dictionary<string, FieldInfo> fieldInfos = new Dictionary<string, FieldInfo>();
        Dictionary<Type, Dictionary<string, FieldInfo>> fieldCollection = new Dictionary<Type, Dictionary<string, FieldInfo>>();
        fieldCollection[testClass.GetType()] = fieldInfos;
        fieldInfos[aaa.Name] = aaa;

        // This reads 123 from TestAttribute on the field; if the attribute were missing, the as
        // cast would give null and the property read would throw.
        int test = (Attribute.GetCustomAttribute(testClass.GetType().GetField("testInt"), typeof(TestAttribute)) as TestAttribute).Test;

        // assign value 
        for (int i = 0; i < 1000000; i++)
            fieldCollection[testClass.GetType()]["testInt"].SetValue(testClass, test);

        Jalrinor.Devs.Profiler.StopTrace("Set value reflect yx test");
        Jalrinor.Devs.Profiler.StartTrace("Set value reflect yx cache");
        FieldInfo info = testClass.GetType().GetFieldYx("testInt");
        for (int i = 0; i < 1000000; i++)
            info.SetValue(testClass, 1);
        Jalrinor.Devs.Profiler.StopTrace("Set value reflect yx cache");
	}

    /// <summary>
    /// AttributeUsage limits this attribute to fields, and testInt carries it with Test set to 123.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TestAttribute : Attribute
    {
        public int Test { get; set; }
    }

    public class TestClass
    {
        [TestAttribute(Test = 123)]
        public int testInt;
    }

   
}
