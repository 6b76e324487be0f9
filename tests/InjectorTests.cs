/*
 * Checks both injection paths. UnityInjector, set up in a scene, exports GameObjects and
 * components by key and fills importers' fields a frame after the scene loads. The static Injector
 * matches Import and Export attributes by key or by type, keeps registered importers updated as
 * exports change, and stops once an importer or exporter is removed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using yX.Injectors;

public class InjectorTests : EngineTest
{
    [Fact]
    public void UnityInjectorExportsInAwakeAndFillsTheImportsOfInjectorTestInStart()
    {
        InjectorTest importer = null, second = null;
        GameObject test = null, transformTest = null;
        // The scene is built by this callback when loaded; the injector's lists are set here,
        // before the scene's first frame.
        Host.AddScene("injector", () =>
        {
            test = new GameObject("Test");
            transformTest = new GameObject("transformTest");
            GameObject animated = new GameObject("animated");
            importer = new GameObject("importer").AddComponent<InjectorTest>();
            importer.transformTestExport = new GameObject("exported").transform;
            second = new GameObject("second").AddComponent<InjectorTest>();

            UnityInjector injector = new GameObject("injector").AddComponent<UnityInjector>();
            injector.goExporters = new List<UnityInjector.GoExporter>
            {
                new UnityInjector.GoExporter { go = test },
                new UnityInjector.GoExporter { goName = "transformTest", go = transformTest },
            };
            injector.compExporters = new List<UnityInjector.CompExporter>
            {
                new UnityInjector.CompExporter { goName = "animationTest", compType = "Animation", go = animated },
            };
            injector.goImporters = new List<UnityInjector.GoImporter> { new UnityInjector.GoImporter { go = importer.gameObject } };
            injector.compImporters = new List<UnityInjector.CompImporter>
            {
                new UnityInjector.CompImporter
                {
                    // Fills second's transformTestImport with what importer exported under
                    // transformTestExport.
                    goName = "transformTestExport", compType = "InjectorTest", compMemberType = "transformTestImport", go = second.gameObject,
                },
            };
        });
        Host.LoadScene("injector");
        // Just after loading nothing is filled; the frame that follows fills the imports.
        Assert.Null(importer.test);

        Host.Frame();

        Assert.Same(test, importer.test);
        Assert.Same(transformTest.transform, importer.transformTest);
        // The animated object ends up with an Animation component, and it is the one exported.
        Assert.Same(GameObject.Find("animated").GetComponent<Animation>(), importer.animationTest);
        Assert.NotNull(importer.animationTest);
        Assert.Same(importer.transformTestExport, second.transformTestImport);
        Assert.NotNull(importer.MyService1);
        // Both service members receive the same instance.
        Assert.Same(importer.MyService1, importer.MyService2);
        // second gets only the member its CompImporter names; its other imports stay empty.
        Assert.Null(second.test);
    }

    public class Holder
    {
        [Import(Key = "InjectorTests.late")]
        public string late;

        [Import]
        public Shared shared;
    }

    /// <summary>
    /// ExportPre makes a Shared instance available before any exporter adds one, so a keyless
    /// Import of Shared is filled at once.
    /// </summary>
    [ExportPre]
    public class Shared { }

    public class Publisher
    {
        [Export(Key = "InjectorTests.late")]
        public string value = "published";
    }

    [Fact]
    public void ImportersFollowLaterExportsUntilTheyAreRemoved()
    {
        var early = new Holder();
        var removed = new Holder();
        Injector.Add(early);
        Injector.Add(removed);
        Assert.Null(early.late);
        // The keyed import has no exporter yet, but the Shared import is filled and shared between
        // holders.
        Assert.NotNull(early.shared);
        Assert.Same(early.shared, removed.shared);

        Injector.Remove(removed);
        Injector.AddExporter("first", new ExportAttribute { Key = "InjectorTests.late" });
        // An export added later reaches the importer still registered but not the removed one.
        Assert.Equal("first", early.late);
        Assert.Null(removed.late);

        var publisher = new Publisher();
        Injector.Add(publisher);
        // A newer export under the same key replaces the value.
        Assert.Equal("published", early.late);

        Injector.Remove(publisher);
        Injector.RemoveImporter(early);
        var after = new Holder();
        Injector.Add(after);
        // After the publisher's removal a newly added holder finds nothing under the key, while
        // the shared instance stays.
        Assert.Null(after.late);
        Assert.Same(early.shared, after.shared);

        Injector.AddExporter("again", new ExportAttribute { Key = "InjectorTests.late" });
        Injector.RemoveExporter("again");
        var last = new Holder();
        Injector.Add(last);
        // Removing an exporter leaves values already delivered in place; only importers added
        // afterwards get nothing.
        Assert.Equal("again", after.late);
        Assert.Null(last.late);
        // Removes the remaining holders so they do not follow exports made by later tests.
        Injector.Remove(after);
        Injector.Remove(last);
    }
}
