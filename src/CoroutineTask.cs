/*
 * Wraps a coroutine so it can be stopped and can report completion. A wrapper enumerator, run on
 * the Handler singleton, steps the inner coroutine while the running flag holds. It then raises
 * Finished once, passing true only when Stop ended it.
 */
using System.Collections;
using Jalrinor.Cs;


/// <summary>
/// 后台执行的协程任务，可设定在任务完成后是否自动销毁
/// </summary>
public class CoroutineTask {
    public delegate void FinishedHandler(bool manual);

    private IEnumerator coroutine;
    private bool paused;
    private bool running;
    private bool stopped;

    /// <summary>
    /// 创建一个新的协程任务，默认在设定任务后立即启动
    /// </summary>
    /// <param name="coroutine"></param>
    /// <param name="autoStart"></param>
    public CoroutineTask(IEnumerator coroutine, bool autoStart = true) {
        this.coroutine = coroutine;
        if(autoStart) {
            Start();
        }
    }

    /// <summary>
    /// 任务被自然销毁或被人工销毁后通知发出的事件，通知是否是人工操作
    /// </summary>
    public event FinishedHandler Finished;

    /// <summary>
    /// 协程包装，用于任务的暂停和终止操作
    /// </summary>
    /// <returns></returns>
    private IEnumerator CoroutineWrapper() {
        // The first step is always deferred a frame. So Stop, called right after the constructor's
        // auto-start, ends the task before any step of the inner coroutine.
        yield return null; //让挂起状态在协程开始前其作用
        IEnumerator wrapper = coroutine;
        while(running) {
            if(paused) {
                yield return null;
                continue;
            }

            // A null or exhausted coroutine clears running, which ends the loop and fires
            // Finished(false).
            if(wrapper != null && wrapper.MoveNext()) {
                yield return wrapper.Current;
            } else {
                running = false;
            }
        }

        //结束处理
        if(Finished != null) {
            Finished(stopped);
        }
    }

    public void Pause() {
        paused = true;
    }

    public void Start() {
        if(!running) {
            running = true;
            SingletonScript<Handler>.Instance.StartCoroutine(CoroutineWrapper());
        }
    }

    public void Stop() {
        stopped = true;
        running = false;
    }

    public void Unpause() {
        paused = false;
    }

    /// <summary>
    /// 协程是否暂停
    /// </summary>
    public bool Paused { get { return paused; } }

    /// <summary>
    /// 协程是否在运行
    /// </summary>
    public bool Running { get { return running; } }
}
