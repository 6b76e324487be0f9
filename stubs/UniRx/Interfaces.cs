/*
 * Core reactive-extensions contracts. An observer subscribes to an observable and keeps the
 * returned IDisposable to stop receiving. It gets OnNext values and then at most one OnError or
 * OnCompleted, the three kinds that NotificationKind names. Connect on a connectable observable
 * starts the shared source, and schedulers run actions now or after a delay.
 */
using System;
using System.Collections;

namespace UniRx
{
    public enum CountChangedStatus
    {
        Increment,
        Decrement,
        Empty,
        Max,
    }

    public enum NotificationKind
    {
        OnNext,
        OnError,
        OnCompleted,
    }

    public interface ICancelable : IDisposable
    {
        bool IsDisposed { get; }
    }

    public interface IConnectableObservable<T> : IObservable<T>
    {
        IDisposable Connect();
    }

    public interface IEventPattern<TSender, TEventArgs>
    {
        TEventArgs EventArgs { get; }

        TSender Sender { get; }
    }

    public interface IObservable<T>
    {
        IDisposable Subscribe(IObserver<T> observer);
    }

    public interface IObserver<T>
    {
        void OnCompleted();

        void OnError(Exception error);

        void OnNext(T value);
    }

    /// <summary>
    /// Variant whose handlers return a TResult for each notification.
    /// </summary>
    public interface IObserver<TValue, TResult>
    {
        TResult OnCompleted();

        TResult OnError(Exception exception);

        TResult OnNext(TValue value);
    }

    public interface IProgress<T>
    {
        void Report(T value);
    }

    public interface IScheduler
    {
        IDisposable Schedule(Action action);

        IDisposable Schedule(TimeSpan dueTime, Action action);

        DateTimeOffset Now { get; }
    }

    public interface IStructuralComparable
    {
        int CompareTo(object other, IComparer comparer);
    }

    public interface IStructuralEquatable
    {
        bool Equals(object other, IEqualityComparer comparer);

        int GetHashCode(IEqualityComparer comparer);
    }

    internal interface ITuple
    {
        string ToString();
    }
}
