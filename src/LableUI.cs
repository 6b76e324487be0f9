/*
 * Shows a FuncData<string> on a UILabel: Bind calls data.func once and writes its result to the
 * text.
 */
using UnityEngine;
using System;

[Serializable]
public class LableUI : UI<FuncData<string>>
{
    public UILabel label;

    public LableUI(UILabel label)
    {
        this.label = label;
    }

    public override void Bind(FuncData<string> data)
    {
        label.text = data.func();
    }
}
