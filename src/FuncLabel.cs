/*
 * Binds widgets to FuncData, which holds a Func producing the value. FuncLabel drives a UILabel
 * with strings and FuncProgress drives a UISprite with floats.
 */
using UnityEngine;
using Jalrinor.Components;

[System.Serializable]
public class FuncData<T>:Data
{
    public System.Func<T> func;
}
public class FuncLabel : FuncUIBinder<FuncData<string>>
{

	public UILabel label;

	public override void Start()
	{
		// An assigned widget wins; otherwise it is looked up on this GameObject.
		if (label == null)
		{
			label = ComponentHelper.Get<UILabel>(gameObject);
		}
        theUI = new LableUI(label);
    }

}
public class FuncProgress : UIBinder<FuncData<float>>
{
	public UISprite sprite;
	
	public override void Start()
	{
		if (sprite == null)
		{
			sprite = ComponentHelper.Get<UISprite>(gameObject);
		}
		theUI = new ProgressUI(sprite);
	}
}

public class FuncUIBinder<TData>:UIBinder<TData> where TData:Data
{
	 
}
