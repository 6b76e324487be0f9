/*
 * Scrolls by a delta or to a target, on both axes or on one; IUISelector steps or jumps through a
 * list by a settable current index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Jalrinor.UI
{
    public interface IUIScroller
    {
        void ScrollBy(Vector2 delta);

        void ScrollByX(float delta);

        void ScrollByY(float delta);

        void ScrollTo(Vector2 target);

        void ScrollToX(float target);

        void ScrollToY(float target);
    }

    public interface IUISelector<T>
    {
        T Current();

        T GetItem(int index);

        T Goto(int index);

        T Last();

        T Next();

        int CurrentIndex { get; set; }

        List<T> Items { get; set; }
    }
}
