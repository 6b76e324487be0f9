// Stand-in for UniRx's Observable.EveryUpdate and the Subscribe(Action) extension (the reactive
// library is not rebuilt): EveryUpdate emits the frame count once per frame from the dispatcher.
using System;

namespace UniRx
{
    public static class Observable
    {
        static readonly Subject<long> everyUpdate = new Subject<long>();

        public static IObservable<long> EveryUpdate()
        {
            MainThreadDispatcher.Ensure();
            return everyUpdate;
        }

        internal static void Update(long frame) { everyUpdate.OnNext(frame); }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }

        sealed class ActionObserver<T> : IObserver<T>
        {
            readonly Action<T> onNext;

            public ActionObserver(Action<T> onNext) { this.onNext = onNext; }

            public void OnNext(T value) { onNext(value); }

            public void OnError(Exception error) { UnityEngine.Debug.LogException(error); }

            public void OnCompleted() { }
        }
    }
}
