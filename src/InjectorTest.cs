/*
 * A MonoBehaviour whose GameObject, Transform and Animation fields carry keyed Import attributes
 * and one Transform carries a keyed Export. Two properties import a nested ExportPre service
 * class, and Start creates a TestScriptableObject instance.
 */
using UnityEngine;
using yX.Injectors;


public class InjectorTest : MonoBehaviour
{
    [Import(Key = "Test")]
    public GameObject test;
    [Import(Key = "transformTest")]
    public Transform transformTest;
    [Import(Key = "animationTest")]
    public Animation animationTest;
    [Export(Key = "transformTestExport")]
    public Transform transformTestExport;

    /// <summary>
    /// Unlike the fields around it, this Transform has no Import or Export attribute.
    /// </summary>
    public Transform transformTestImport;

    [ExportPre]
    public class MyService
    {
        public static readonly MyService sMyService = new MyService();
        public int testInt ;

        public MyService()
        {
            Dev.Log.D("???");
        }
    }
    [Import]
    public MyService MyService1 { get; set; }
    [Import]
    public MyService MyService2 { get; set; }

    void Start()
    {
        TestScriptableObject testSO = ScriptableObject.CreateInstance<TestScriptableObject>();
    }
}
