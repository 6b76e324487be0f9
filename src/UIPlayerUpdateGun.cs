/*
 * Sets the icons of the two weapon slots: the primary icon goes to war_01_gun2D_02 and the
 * secondary to war_01_gun2D_01.
 */
using UnityEngine;

public class UIPlayerUpdateGun : AbsShooterNormalTask
{
	public string primaryIcon;

	public string secondaryIcon;

	public UIPlayerUpdateGun(string primaryIcon, string secondaryIcon)
	{
		this.primaryIcon = primaryIcon;
		this.secondaryIcon = secondaryIcon;
	}

	public override void OnProccess()
	{
		NGUIRes.SetIcon("war_01_gun2D_02", this.primaryIcon);
		NGUIRes.SetIcon("war_01_gun2D_01", this.secondaryIcon);
	}
}
