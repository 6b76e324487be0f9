// Stand-in for UniRx's Subject<T> (the reactive library is not rebuilt): an observable that passes
// each value it is given on to its current observers.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public class Subject<T> : IObservable<T>, IObserver<T>
    {
        readonly List<IObserver<T>> observers = new List<IObserver<T>>();

        /// <summary>
        /// Unlike UniRx, whose stopped Subject completes new subscribers at once and drops values,
        /// this stub keeps taking both after OnCompleted or OnError.
        /// </summary>
        public IDisposable Subscribe(IObserver<T> observer)
        {
            observers.Add(observer);
            return new Subscription(() => observers.Remove(observer));
        }

        public void OnNext(T value)
        {
            foreach (IObserver<T> observer in observers.ToArray()) observer.OnNext(value);
        }

        public void OnError(Exception error)
        {
            foreach (IObserver<T> observer in observers.ToArray()) observer.OnError(error);
            observers.Clear();
        }

        public void OnCompleted()
        {
            foreach (IObserver<T> observer in observers.ToArray()) observer.OnCompleted();
            observers.Clear();
        }
    }

    sealed class Subscription : IDisposable
    {
        Action dispose;

        public Subscription(Action dispose) { this.dispose = dispose; }

        public void Dispose()
        {
            dispose?.Invoke();
            dispose = null;
        }
    }
}
