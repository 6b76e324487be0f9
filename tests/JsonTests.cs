/*
 * Round-trips objects through JsonParser's JSON text. Fields come back, whether public or private
 * with SerializeField, including lists and nested serializable objects; properties without a field
 * are dropped. It needs no engine and so does not derive from EngineTest.
 */
using System;
using System.Collections.Generic;
using Jalrinor.Datas.Json;
using UnityEngine;
using Xunit;

public class JsonTests
{
    [Fact]
    public void ObjectToJsonAndBackKeepsEveryField()
    {
        var props = new Props { Name = "Medkit", Num = 3, Power = 1.5f, Own = true, Levels = new List<int> { 1, 2 }, Part = new Part { Id = "p1" } };

        // Serializes then reads back with the generic overload.
        Props copy = JsonParser.JsonToObject<Props>(JsonParser.ObjectToJson(props));

        Assert.Equal("Medkit", copy.Name);
        Assert.Equal(3, copy.Num);
        Assert.Equal(1.5f, copy.Power);
        Assert.True(copy.Own);
        Assert.Equal(new[] { 1, 2 }, copy.Levels);
        Assert.Equal("p1", copy.Part.Id);
    }

    [Fact]
    public void TypedReadKeepsSerializedFieldsOnlyAndDropsProperties()
    {
        var props = new Props { Num = 4, Age = 51 };
        // The private field can only be set through this method, so its survival shows it is
        // serialized.
        props.SetSecret(7);

        // The overload taking a Type returns an object of that type.
        object copy = JsonParser.JsonToObject(JsonParser.ObjectToJson(props), typeof(Props));

        Props read = Assert.IsType<Props>(copy);
        Assert.Equal(4, read.Num);
        Assert.Equal(7, read.Secret);
        Assert.Equal(0, read.Age);
    }

    [Serializable]
    public class Props
    {
        public string Name;
        public int Num;
        public float Power;
        public bool Own;
        public List<int> Levels;
        public Part Part;
        /// <summary>
        /// Serialized despite being private; the auto-property Age is not, so it reads back as 0.
        /// </summary>
        [SerializeField]
        private int secret;

        public int Age { get; set; }

        public int Secret
        {
            get { return secret; }
        }

        public void SetSecret(int value)
        {
            secret = value;
        }
    }

    [Serializable]
    public class Part
    {
        public string Id;
    }
}
