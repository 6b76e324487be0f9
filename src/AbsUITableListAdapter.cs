/*
 * After the base Reset, lays the items out again through uiTable when it is assigned, and
 * otherwise through UIGrid.
 */
using Jalrinor.UI;
using UnityEngine;

public abstract class AbsUITableListAdapter<T> : AbsListAdapter<T>
{
    public UITable uiTable;
    public UIGrid UIGrid;

    override public void Reset()
    {
        base.Reset();
        if (uiTable != null)
        {
            uiTable.Reposition();
        }
        else
        {
            UIGrid.Reposition();
        }
    }
}
