/*
 * Fills a sprite by the float that the bound FuncData returns, read once per Bind call.
 */
using System;
using UnityEngine;

[Serializable]
public class ProgressUI : UI<FuncData<float>>
{
	public UISprite sprite;
	public ProgressUI(UISprite sprite)
	{
		this.sprite = sprite;
	}
	
	public override void Bind(FuncData<float> data)
	{
		sprite.fillAmount = data.func();
	}
}
