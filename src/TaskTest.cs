/*
 * Test harness for the task and behaviour-tree libraries. TaskTest submits a fixed chain of
 * normal, coroutine and parallel tasks that hand integers to later steps by string key. It also
 * holds sample types for a per-type key-value store, a hand-written task and a command.
 * TestBehaviorTree builds a selector tree whose action nodes fire on number-key presses and log
 * each evaluate, tick and transition step.
 */
using System.Collections;
using System.Collections.Generic;
using Jalrinor.Tasks;
using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Ai.BehaviorTree.Nodes;
using UnityEngine;

public class TaskTest : MonoBehaviour
{
    private int a = 1;

    private void SetA(int value)
    {
        a = value;
    }

    private void Start()
    {
        // Each task reads a key that an earlier entry writes: Task2 reads "1" from Task1, and
        // Task3 reads "2" from Task2.
        ITask[] tasks = new ITask[]
        {
            new Task1(),
            new Task2(),
            new ParallelTask(new Task1(), new Task4()),
            new Task3(),
            new Task4()
        };

        Jalrinor.Cs.Singleton<TaskManager>.Instance.Submit(tasks);
    }
    /// <summary>
    /// Per-type string-keyed store. Each type T lazily gets its own plain dictionary and its own
    /// dictionary of VO&lt;T&gt; wrappers. A key registered with a VO is read and written through
    /// that VO; any other key goes to the plain dictionary.
    /// </summary>
    public class ValueDict
    {
        public const string SCALE_ATK = "SCALE_ATK";

        private Dictionary< System.Type, System.Collections.IDictionary > dicts = new Dictionary<System.Type, System.Collections.IDictionary>();
        private Dictionary<System.Type, System.Collections.IDictionary> voDicts = new Dictionary<System.Type, System.Collections.IDictionary>();

        public T Get<T>(string key)
        {
            var vodict = GetVODict<T>();
            VO<T> vo   = null;
            // A registered VO takes precedence over a plain value under the same key. A key found
            // in neither dictionary makes the indexer throw KeyNotFoundException.
            if (vodict.TryGetValue(key, out vo))
            {
                return vo.Get();
            }

            return GetDict<T>()[key];
        }

        public Dictionary<string, T> GetDict<T>()
        {
            System.Type type = typeof(T);

            System.Collections.IDictionary dict = null;

            // The entry is keyed by typeof(T) and always holds a Dictionary<string, T>, so the
            // as-cast below never yields null.
            if (!dicts.TryGetValue(type, out dict))
            {
                dict = new Dictionary<string, T>();

                dicts[type] = dict;
            }

            return dict as Dictionary<string, T>;
        }

        public Dictionary<string, VO<T>> GetVODict<T>()
        {
            System.Type type = typeof(T);

            System.Collections.IDictionary dict = null;

            if (!voDicts.TryGetValue(type, out dict))
            {
                dict = new Dictionary<string, VO<T>>();

                voDicts[type] = dict;
            }

            return dict as Dictionary<string, VO<T>>;
        }

        public void Register<T>(string key, VO<T> vo)
        {
            // A later Register for the same key replaces the earlier wrapper. A plain value
            // already stored under that key stays in place but is hidden from Get.
            GetVODict<T>()[key] = vo;
        }

        public void Set<T>(string key, T value)
        {
            var vodict = GetVODict<T>();
            VO<T> vo = null;
            // Example: after Register<int>("x", new TestVO()), Set<int>("x", 5) changes the
            // TestVO's field and Get<int>("x") returns 5, while the plain dictionary is left
            // untouched.
            if (vodict.TryGetValue(key, out vo))
            {
                vo.Set(value);
            }
            else
            {
                GetDict<T>()[key] = value;
            }
        }
    }

    public interface VO<T>
    {
        T Get();
        void Set(T value);
    }

    public class TestVO : VO<int>
    {
        private int a = 1;

        public int Get()
        {
            return a;
        }

        public void Set(int value)
        {
            a = value;
        }
    }

    public class Task0 : AbsNormalTask
    {
        public override void OnProccess()
        {
            
        }
    }

    public class Task1 : AbsNormalTask
    {
        public override void OnProccess()
        {
            Dev.Log.D("Proccess Task1:");
            Set<int>("1", 111);
        }
    }
    public class Task2 : AbsNormalTask
    {
        public override void OnProccess()
        {
            Dev.Log.D("Proccess Task2:" + Get<int>("1"));
            Set<int>("2", 222);
        }
    }
    public class Task3 : AbsCoroutineTask
    {
        public override System.Collections.IEnumerator OnProccess()
        {
            Dev.Log.D("Proccess Task3 1:" + Get<int>("2"));
            // Logs key "2" three times, one second apart, then writes key "3". The task takes
            // about three seconds.
            yield return new WaitForSeconds(1);
            Dev.Log.D("Proccess Task3 2:" + Get<int>("2"));
            yield return new WaitForSeconds(1);
            Dev.Log.D("Proccess Task3 3:" + Get<int>("2"));
            yield return new WaitForSeconds(1);

            Set<int>("3", 333);
        }
    }

    public class Task4 : AbsCoroutineTask
    {
        public override System.Collections.IEnumerator OnProccess()
        {
            // Waits two seconds before reading key "3" and writing key "4".
            yield return new WaitForSeconds(2);
            Dev.Log.D("Proccess Task4:" + Get<int>("3"));
            Set<int>("4", 444);
        }
    }

    /// <summary>
    /// Bare ITask that finishes at once: Proccess calls onStart and then onFinish synchronously
    /// within the same call, skipping any null callback. Get and Set always throw.
    /// </summary>
    public class TestTask : ITask
    {
        protected ITask last;
        protected ITask next;
        protected ITask parent;

        public T Get<T>(string key)
        {
            throw new System.NotImplementedException();
        }

        public void Proccess(System.Action<ITask> onStart, System.Action<ITask> onFinish)
        {
            if (onStart != null)
            {
                onStart(this);
            }
            if (onFinish != null)
            {
                onFinish(this);
            }
        }

        public void Set<T>(string key, T value)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Last, Next and Parent only store and return the given task, with no checks.
        /// </summary>
        public virtual ITask Last
        {
            get
            {
                return last;
            }
            set
            {
                last = value;
            }
        }

        public virtual ITask Next
        {
            get
            {
                return next;
            }
            set
            {
                next = value;
            }
        }

        public virtual ITask Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }
    }

    public class TestCommand : Jalrinor.Commands.AbsCommand
    {
        public override void Execute(Commander commander, object obj)
        {
        }
    }
}

/// <summary>
/// Key-driven behaviour tree for testing. Awake builds the nodes and the input, then hands over to
/// the base class.
/// </summary>
public class TestBehaviorTree : AbsBehaviorTree<TestInput>
{
    private TestEnumerator te = new TestEnumerator();

    public override void Awake()
    {
        Dev.Log.D("Awake");

        rootNode = NodeFactory.NewNode<TestInput>(NodeType.RootNode) as SelectorNode<TestInput>;

        Jalrinor.Ai.BehaviorTree.Nodes.ActionNode<TestInput> defaultChild = new Jalrinor.Ai.BehaviorTree.Nodes.ActionNode<TestInput>(new DefaultEvaluater());

        Jalrinor.Ai.BehaviorTree.Nodes.ActionNode<TestInput> child1 = NewActionNode(KeyCode.Alpha1.ToString());

        Jalrinor.Ai.BehaviorTree.Nodes.ActionNode<TestInput> child2 = NewActionNode(KeyCode.Alpha2.ToString());

        Jalrinor.Ai.BehaviorTree.Nodes.ActionNode<TestInput> child3 = NewActionNode(KeyCode.Alpha3.ToString());

        Jalrinor.Ai.BehaviorTree.Nodes.ActionNode<TestInput> child4 = NewActionNode(KeyCode.Alpha3.ToString());

        Jalrinor.Ai.BehaviorTree.Nodes.AbsGroupNode<TestInput> group = new SelectorNode<TestInput>();//选择节点


        Jalrinor.Ai.BehaviorTree.Nodes.AbsGroupNode<TestInput> child5 = new SelectorNode<TestInput>();
        child5.AddChild(child1);
        child5.AddChild(child2);

        // child6 is a sequence over child3 and child4, and both of them evaluate the Alpha3 key.
        Jalrinor.Ai.BehaviorTree.Nodes.AbsGroupNode<TestInput> child6 = new SequenceNode<TestInput>();
        child6.AddChild(child3);
        child6.AddChild(child4);

        group.AddChild(child5);
        group.AddChild(child6);

        // This replaces the factory-made root assigned at the top of Awake, so the tree in use is
        // this selector over group.
        rootNode = new SelectorNode<TestInput>();//选择节点
        rootNode.AddChild(group);


        input = new TestInput();

        base.Awake();
    }
    /// <summary>
    /// The debug name also selects the key, because TestEvaluater parses it as a KeyCode name.
    /// KeyCode.Alpha1.ToString() gives "Alpha1", and a name that is not a KeyCode member throws
    /// when evaluated.
    /// </summary>
    public Jalrinor.Ai.BehaviorTree.Nodes.ActionNode<TestInput>  NewActionNode(string debugName)
    {
      return new Jalrinor.Ai.BehaviorTree.Nodes.ActionNode<TestInput>(new TestEvaluater(debugName), new TestTicker(debugName));
    }
    /// <summary>
    /// Polls the number keys every frame. On a press it runs the matching TestEnumerator sequence
    /// to the end, forwarding each yielded value and logging each step. No other key is checked
    /// until that sequence finishes.
    /// </summary>
    private IEnumerator Test()
    {
        while (true)
        {
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                IEnumerator go = te.Test1(1);
                while (go.MoveNext())
                {
                    Dev.Log.D("Test 1");
                    yield return go.Current;
                }
            }

            if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                IEnumerator go = te.Test2(1);
                while (go.MoveNext())
                {
                    Dev.Log.D("Test 2");
                    yield return go.Current;
                }
            }

            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                IEnumerator go = te.Test3(this);
                while (go.MoveNext())
                {
                    Dev.Log.D("Test 3");
                    yield return go.Current;
                }
            }

            yield return null;
        }
    }

    public class DefaultEvaluater : Jalrinor.Ai.BehaviorTree.Evaluaters.AbsEvaluater<TestInput>
    {
        public override bool Evaluate(TestInput input)
        {
            return true;
        }
    }


    public class TestEvaluater : Jalrinor.Ai.BehaviorTree.Evaluaters.AbsEvaluater<TestInput>
    {
        private string debugName;

        private bool inited;
        private bool result;

        public TestEvaluater(string debugName)
        {
            this.debugName = debugName;
        }

        public override bool Evaluate(TestInput input)
        {
            // GetKeyDown is true only in the frame the key goes down, so this evaluater passes for
            // one frame per press and logs only then.
            result = Input.GetKeyDown((KeyCode)System.Enum.Parse(typeof(KeyCode), debugName));
            if (result)
            {
                Dev.Log.D("Evaluate:" + debugName + ":" + result);
            }
            return result;
        }
    }


    public class TestTicker : Jalrinor.Ai.BehaviorTree.Tickers.AbsTicker<TestInput>
    {
        private string debugName;

        public TestTicker(string debugName)
        {
            this.debugName = debugName;
        }

        /// <summary>
        /// Logs three stages: the first at once, the second one frame later, and the third three
        /// seconds after that. It then holds three more seconds before ending.
        /// </summary>
        public override System.Collections.IEnumerator Tick(TestInput input)
        {
            Dev.Log.D("Tick1:" + debugName);
            yield return null;
            Dev.Log.D("Tick2:" + debugName);
            yield return new WaitForSeconds(3);
            Dev.Log.D("Tick3:" + debugName);
            yield return new WaitForSeconds(3);
        }

        /// <summary>
        /// Same timing as Tick, logged as transition steps.
        /// </summary>
        public override System.Collections.IEnumerator Transition(TestInput input)
        {
            Dev.Log.D("Transition1:" + debugName);
            yield return null;
            Dev.Log.D("Transition2:" + debugName);
            yield return new WaitForSeconds(3);
            Dev.Log.D("Transition3:" + debugName);
            yield return new WaitForSeconds(3);
        }
    }
}
