/*
 * Test scene for the coroutine state machine. Start runs the machine's MainLoop as a coroutine on
 * this component and queues six state changes in one call. It then starts a timer that interrupts
 * into State3 after 2.1 s and logs CanChange 15 s later. Every test state logs its Enter, Exit,
 * Continue and Pause phases in three steps 1 s apart, so the log shows when each phase starts and
 * ends against the interruption.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.FSM;
using System.Collections.Generic;

public class CrFSMTest : MonoBehaviour {
    private IEnumerator Interrupt() {
        // Each test phase waits two 1 s steps, so 2.1 s lands just after a full phase that began
        // at once.
        yield return new WaitForSeconds(2.1f);
        FSMMachineTest.Instance.InterruptState(FSMTestEnum.State3);
        yield return new WaitForSeconds(15);
        Dev.Log.D("FSMMachineTest CanChange:" + FSMMachineTest.Instance.CanChange());
    }

    // Use this for initialization
    private void Start() {
        this.StartCoroutine(FSMMachineTest.Instance.MainLoop());
        FSMMachineTest.Instance.ChangeState
        (
            FSMTestEnum.State2,FSMTestEnum.State3,FSMTestEnum.State1,
            FSMTestEnum.State2,FSMTestEnum.State3,FSMTestEnum.State1
        );
        this.StartCoroutine(Interrupt());
    }

    public class FSMMachineTest : CrFSMMachine<FSMTestTarget,FSMTestEnum> {
        private static FSMMachineTest sInstance = null;

        /// <summary>
        /// Created lazily on first access, so Start and Interrupt share this one machine.
        /// </summary>
        public static FSMMachineTest Instance {
            get {
                if(sInstance == null) {
                    sInstance = new FSMMachineTest();
                }
                return sInstance;
            }
        }

        protected override void Init() {
            base.Init();
            // The target is made before the states so all three share it.
            target = new FSMTestTarget();
            states.Add
                (new FSMTestState1(target,FSMTestEnum.State1,this));
            states.Add
                (new FSMTestState2(target,FSMTestEnum.State2,this));
            states.Add
                (new FSMTestState3(target,FSMTestEnum.State3,this));
            // states[0] is State1 only because it was added first; the index follows Add order,
            // not the enum value.
            Current = states[0];
        }
    }

    /// <summary>
    /// Shared behaviour for all test states: every phase only logs and waits, and SetMessage and
    /// Update do nothing.
    /// </summary>
    public class FSMTestState : CrFSMState<FSMTestTarget,FSMTestEnum> {
        public FSMTestState(FSMTestTarget target,FSMTestEnum enumValue,FSMMachineTest machine)
            : base(target,enumValue,machine) {
        }

        protected override IEnumerator Continue() {
            Dev.Log.D("Continue:" + enumValue + ":1");
            yield return new WaitForSeconds(1f);
            Dev.Log.D("Continue:" + enumValue + ":2");
            yield return new WaitForSeconds(1f);
            Dev.Log.D("Continue:" + enumValue + ":3");
        }

        protected override IEnumerator Enter() {
            Dev.Log.D("Enter:" + enumValue + ":1");
            yield return new WaitForSeconds(1f);
            Dev.Log.D("Enter:" + enumValue + ":2");
            yield return new WaitForSeconds(1f);
            Dev.Log.D("Enter:" + enumValue + ":3");
        }

        protected override IEnumerator Exit() {
            Dev.Log.D("Exit:" + enumValue + ":1");
            yield return new WaitForSeconds(1f);
            Dev.Log.D("Exit:" + enumValue + ":2");
            yield return new WaitForSeconds(1f);
            Dev.Log.D("Exit:" + enumValue + ":3");
        }

        protected override IEnumerator Pause() {
            Dev.Log.D("Pause:" + enumValue + ":1");
            yield return new WaitForSeconds(1f);
            Dev.Log.D("Pause:" + enumValue + ":2");
            yield return new WaitForSeconds(1f);
            Dev.Log.D("Pause:" + enumValue + ":3");
        }

        public override void SetMessage(params object[] messageParams) {
        }

        public override void Update() {
        }
    }

    /// <summary>
    /// The three subclasses add nothing; each differs only by its type and the enum value it is
    /// given in Init.
    /// </summary>
    public class FSMTestState1 : FSMTestState {
        public FSMTestState1(FSMTestTarget target,FSMTestEnum enumValue,FSMMachineTest machine)
            : base(target,enumValue,machine) {
        }
    }

    public class FSMTestState2 : FSMTestState {
        public FSMTestState2(FSMTestTarget target,FSMTestEnum enumValue,FSMMachineTest machine)
            : base(target,enumValue,machine) {
        }
    }

    public class FSMTestState3 : FSMTestState {
        public FSMTestState3(FSMTestTarget target,FSMTestEnum enumValue,FSMMachineTest machine)
            : base(target,enumValue,machine) {
        }
    }

    /// <summary>
    /// Each method only writes one debug line naming itself.
    /// </summary>
    public class FSMTestTarget {
        public void Method1() {
            Dev.Log.D("Method1");
        }

        public void Method2() {
            Dev.Log.D("Method2");
        }

        public void Method3() {
            Dev.Log.D("Method3");
        }
    }

    public enum FSMTestEnum {
        State1,
        State2,
        State3
    }
}
