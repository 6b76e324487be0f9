/*
 * Exercises the reflection helpers: the Yx extension lookups for fields, values and attributes,
 * their caches and the swappable cache factory, and ClassHelper's clone, field, property and value
 * helpers. Target, Base and Derived are the sample types the tests read and write. The counting
 * subclasses override the caches' Create hooks so a test can see how often a lookup actually runs.
 * The factory test replaces the static CacheFactories.TypeInfoCacheFactory and puts the old one
 * back in finally, because every later Yx lookup goes through that shared static.
 */
using System;
using System.Linq;
using System.Reflection;
using Jalrinor.Cs;
using Jalrinor.Cs.Reflections;
using Xunit;
using TypeInfo = Jalrinor.Cs.Reflections.TypeInfo;

// ClassHelper logs its swallowed failures through Debug.Log, so this class runs with the engine tests.
public class ReflectionTests : EngineTest
{
    [Fact]
    public void GetFieldYxWritesAFieldAndGetCustomAttributeYxReadsItsAttribute()
    {
        var target = new Target();
        FieldInfo field = typeof(Target).GetFieldYx("testInt");

        // The attribute's Test value, 123, is written into the field the attribute marks.
        field.SetValue(target, field.GetCustomAttributeYx<TestAttribute>().Test);

        Assert.Equal(123, target.testInt);
        // A repeat lookup returns the same FieldInfo instance.
        Assert.Same(field, typeof(Target).GetFieldYx("testInt"));
    }

    [Fact]
    public void GetValueYxReadsTheFieldsValue()
    {
        var target = new Target { testInt = 7 };

        Assert.Equal(7, typeof(Target).GetFieldYx("testInt").GetValueYx(target));
    }

    [Fact]
    public void LookupsFindInheritedPublicFieldsAndGiveNullForOtherFieldsAndAbsentAttributes()
    {
        Assert.NotNull(typeof(Derived).GetFieldYx("baseField"));
        // hidden is protected, so the Yx lookup gives null for it, just as it does for a name that
        // does not exist.
        Assert.Null(typeof(Target).GetFieldYx("hidden"));
        Assert.Null(typeof(Target).GetFieldYx("nothing"));
        Assert.Null(typeof(Target).GetFieldYx("nothing"));

        FieldInfo plain = typeof(Target).GetField("plain");
        Assert.Null(plain.GetCustomAttributeYx<TestAttribute>());
        // Both the extension and ClassHelper.GetAttribute give null for a field without the
        // attribute, on repeat calls too.
        Assert.Null(plain.GetCustomAttributeYx<TestAttribute>());
        Assert.Null(ClassHelper.GetAttribute<TestAttribute>(plain));
        Assert.Equal(123, ClassHelper.GetAttribute<TestAttribute>(typeof(Target).GetField("testInt")).Test);
    }

    [Fact]
    public void CachesLookEachTypeAndMissingNameUpOnceThroughTheCurrentFactory()
    {
        var fields = new CountingFieldInfoCache(typeof(Target));
        Assert.NotNull(fields.Get("testInt"));
        Assert.Null(fields.Get("nothing"));
        Assert.Null(fields.Get("nothing"));
        // Three Gets run Create only once in total, and the second Get of "nothing" does not call
        // it again.
        Assert.Equal(1, fields.created);

        TypeInfoCacheFactory shared = CacheFactories.TypeInfoCacheFactory;
        var counting = new CountingTypeInfoCacheFactory();
        // While this factory is installed, every Yx lookup goes through the counting caches.
        CacheFactories.TypeInfoCacheFactory = counting;
        try
        {
            typeof(Target).GetFieldYx("testInt");
            typeof(Target).GetFieldYx("plain");
            typeof(Derived).GetFieldYx("baseField");
            // All three lookups share one cache, and a TypeInfo is made once per distinct type:
            // Target is asked twice and Derived once, which gives 2.
            Assert.Equal(1, counting.caches);
            Assert.Equal(2, counting.typeInfos);
        }
        finally
        {
            CacheFactories.TypeInfoCacheFactory = shared;
        }
    }

    [Fact]
    public void DeepCloneCopiesEveryFieldIntoANewObject()
    {
        var source = new Derived(5) { baseField = "b", name = "n", Count = 3 };

        // The clone must carry the private secret (5) and the auto-property Count (3) as well as
        // the public fields.
        Derived clone = ClassHelper.DeepClone(source);

        Assert.NotSame(source, clone);
        Assert.Equal("b", clone.baseField);
        Assert.Equal("n", clone.name);
        Assert.Equal(3, clone.Count);
        Assert.Equal(5, clone.Secret);
    }

    [Fact]
    public void FieldsAndPropertiesComeFromTheRuntimeTypeIncludingPrivateOnes()
    {
        Base item = new Derived(9);

        // item is typed as Base, yet the private secret of Derived is found, so the runtime type
        // is the one read.
        string[] fields = ClassHelper.GetFields(item).Select(f => f.Name).ToArray();
        Assert.Contains("secret", fields);
        Assert.Contains("baseField", fields);
        Assert.Contains("Hidden", ClassHelper.GetProperties<Derived>().Select(p => p.Name));

        Assert.Equal(9, (int)ClassHelper.GetValue(item, "secret"));
        // A missing name, an empty name and a null target each give null instead of throwing.
        Assert.Null(ClassHelper.GetValue(item, "missing"));
        Assert.Null(ClassHelper.GetValue(item, ""));
        Assert.Null(ClassHelper.GetValue<Derived>(null, "secret"));
    }

    [Fact]
    public void SetPropertyWritesByStaticOrNamedTypeAndSwallowsFailures()
    {
        var item = new Derived();
        ClassHelper.SetProperty(item, "Count", 4);
        Assert.Equal(4, item.Count);
        ClassHelper.SetProperty(item, "Missing", 1);
        // The string cannot become an int, so the failure is swallowed and Count keeps 4.
        ClassHelper.SetProperty(typeof(Derived), item, "Count", "not a number");
        Assert.Equal(4, item.Count);

        // "System.UriBuilder" resolves as "System.UriBuilder, System", the assembly that holds it.
        var builder = new UriBuilder("http://host/");
        ClassHelper.SetProperty("System.UriBuilder", builder, "Port", 8080);
        Assert.Equal(8080, builder.Port);
        // An unknown type name leaves the port unchanged instead of throwing.
        ClassHelper.SetProperty("No.Such.Type", builder, "Port", 1);
        Assert.Equal(8080, builder.Port);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TestAttribute : Attribute
    {
        public int Test { get; set; }
    }

    public class Target
    {
        [Test(Test = 123)]
        public int testInt;
        public int plain;
        /// <summary>
        /// Protected, so the Yx lookup tests expect it to be missed.
        /// </summary>
        protected int hidden;
    }

    public class Base
    {
        public string baseField;
    }

    public class Derived : Base
    {
        public string name;
        /// <summary>
        /// Private and set only through the constructor, so DeepClone and GetValue have to reach
        /// non-public fields to see it.
        /// </summary>
        private int secret;

        public Derived()
        {
        }

        public Derived(int secret)
        {
            this.secret = secret;
        }

        public int Count { get; set; }

        public int Secret
        {
            get { return secret; }
        }

        /// <summary>
        /// Private property that GetProperties&lt;Derived&gt; must still list.
        /// </summary>
        private int Hidden { get; set; }
    }

    /// <summary>
    /// Counts Create calls so a test can see how often the cache actually looks a name up.
    /// </summary>
    class CountingFieldInfoCache : FieldInfoCache
    {
        public int created;

        public CountingFieldInfoCache(Type type) : base(type)
        {
        }

        protected override FieldInfo Create(string key)
        {
            created++;
            return base.Create(key);
        }
    }

    /// <summary>
    /// Counts the caches it makes and hands itself to each one, so TypeInfo creations in every
    /// cache add up in one place.
    /// </summary>
    class CountingTypeInfoCacheFactory : TypeInfoCacheFactory
    {
        public int caches;
        public int typeInfos;

        protected override TypeInfoCache Create()
        {
            caches++;
            return new CountingTypeInfoCache(this);
        }
    }

    class CountingTypeInfoCache : TypeInfoCache
    {
        readonly CountingTypeInfoCacheFactory factory;

        public CountingTypeInfoCache(CountingTypeInfoCacheFactory factory)
        {
            this.factory = factory;
        }

        /// <summary>
        /// Adds to the factory's counter rather than the cache's own, so the total covers every
        /// cache the factory made.
        /// </summary>
        protected override TypeInfo Create(Type key)
        {
            factory.typeInfos++;
            return base.Create(key);
        }
    }
}
