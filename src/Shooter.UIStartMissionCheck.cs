/// <summary>
/// Before a mission starts, compares the equipped weapons' power with the mission's requirements
/// and opens a warning dialog or starts the mission. Checks run only when the mission has no
/// support weapon. The weapon with type 1 counts as the machine gun and the other as the sniper. A
/// weapon under 70% of its requirement gets an upgrade-only tip. A weapon at 70% or more but under
/// 100% gets a choice to start anyway or upgrade. Each dialog's upgrade button opens STATE_WEAPON
/// with that weapon.
/// </summary>
public class UIStartMissionCheck : AbsShooterNormalTask
{
    private PlayingSceneParam param;

    public UIStartMissionCheck(PlayingSceneParam param)
    {
        this.param = param;
    }

    public override void OnProccess()
    {
        Jalrinor.Excel.WeaponInfo supportWeapon = ShooterData.Instance.GetWeaponInfo(param.missionInfo.support);
        Jalrinor.Excel.WeaponInfo weapon1 = ShooterData.Instance.Weapon1();
        Jalrinor.Excel.WeaponInfo weapon2 = ShooterData.Instance.Weapon2();
        if (string.IsNullOrEmpty(param.missionInfo.support))
        {
            Jalrinor.Excel.WeaponInfo machineGun;
            Jalrinor.Excel.WeaponInfo sniper;
            // If weapon1 is not type 1, weapon2 is taken as the machine gun, whatever its own type
            // is.
            if (weapon1.type == 1)
            {
                machineGun = weapon1;
                sniper = weapon2;
            }
            else
            {
                machineGun = weapon2;
                sniper = weapon1;
            }
            // Example: with a required machine_gun_power of 1000, the threshold is 700, so power
            // 650 lands here and power 800 goes on to the next checks.
            if (machineGun.power < param.missionInfo.machine_gun_power * 0.7f)
            {
                // The confirm delegate leaves this dialog and opens the weapon screen for the
                // machine gun, and the cancel delegate only goes back.
                object[] dialogArgs = new object[]
                {
                    new TipsDialog.Message(string.Empty, Localization.Get("UIStartMissionTitle2"), string.Format(Localization.Get("UIStartMissionContant_21") + " {0} --> [ff0000]{1}[-]", machineGun.power, param.missionInfo.machine_gun_power * 0.7f), Localization.Get("UIStartMissionBtn_1"), machineGun.icon_id, delegate {
                        BackState();
                        object[] weaponArgs = new object[]
                        {
                            machineGun
                        };
                        ChangeState("STATE_WEAPON", weaponArgs);
                    }, delegate {
                        BackState();
                    },false)
                };
                ChangeState("STATE_NEEDUPGRADE", dialogArgs);
            }
            else if (machineGun.power < param.missionInfo.machine_gun_power && machineGun.power >= param.missionInfo.machine_gun_power * 0.7f && sniper.power >= param.missionInfo.sniper_power * 0.7f)
            {
                object[] dialogArgs = new object[]
                {
                    new ChoiceDialog.Message(Localization.Get("UIStartMissionTitle1"), string.Format(Localization.Get("UIStartMissionContant_11") + " {0} --> [ff6100]{1}[-]", machineGun.power, param.missionInfo.machine_gun_power), Localization.Get("UIStartMissionBtn_2"), Localization.Get("UIStartMissionBtn_1"), machineGun.icon_id, machineGun.icon_id, delegate {
                        BackState();
                        // The "black" sprite is shown at alpha 0.01, and back and main-UI clicks
                        // are disabled, before the 0.2 second delay. The sniper branch does not
                        // show this sprite.
                        UISprite blackCover = GameObjectPool.Instance.FindComponent<UISprite>("black");
                        blackCover.alpha = 0.01f;
                        blackCover.gameObject.SetActiveRecursively(true);
                        blackCover.enabled = true;
                        ShooterUIManager.Instance.canBack = false;
                        GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI").canClick = false;
                        // The mission is submitted 0.2 seconds later, after the dialog has been
                        // closed by BackState.
                        Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message message)
                        {
                            Submit(new UIStartMission(param.missionInfo));
                        },0.2f);
                    }, delegate {
                        BackState();
                        object[] weaponArgs = new object[]
                        {
                            machineGun
                        };
                        ChangeState("STATE_WEAPON", weaponArgs);
                    }, delegate {
                        BackState();
                    })
                };
                ChangeState("STATE_HARD", dialogArgs);
            }
            else if (sniper.power < param.missionInfo.sniper_power && sniper.power >= param.missionInfo.sniper_power * 0.7f)
            {
                object[] dialogArgs = new object[]
                {
                    new ChoiceDialog.Message(Localization.Get("UIStartMissionTitle1"), string.Format(Localization.Get("UIStartMissionContant_12") + " {0} --> [ff6100]{1}[-]", sniper.power, param.missionInfo.sniper_power), Localization.Get("UIStartMissionBtn_2"), Localization.Get("UIStartMissionBtn_1"), sniper.icon_id, sniper.icon_id, delegate {
                        BackState();
                        ShooterUIManager.Instance.canBack = false;
                        GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI").canClick = false;
                        Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message message)
                        {
                            Submit(new UIStartMission(param.missionInfo));
                        },0.2f);
                    }, delegate {
                        BackState();
                        object[] weaponArgs = new object[]
                        {
                            sniper
                        };
                        ChangeState("STATE_WEAPON", weaponArgs);
                    }, delegate {
                        BackState();
                    })
                };
                ChangeState("STATE_HARD", dialogArgs);
            }
            else if (sniper.power < param.missionInfo.sniper_power * 0.7f)
            {
                object[] dialogArgs = new object[]
                {
                    new TipsDialog.Message(string.Empty, Localization.Get("UIStartMissionTitle2"), string.Format(Localization.Get("UIStartMissionContant_22") + "{0} --> [ff0000]{1}[-]", sniper.power, param.missionInfo.sniper_power * 0.7f), Localization.Get("UIStartMissionBtn_1"), sniper.icon_id, delegate {
                        BackState();
                        object[] weaponArgs = new object[]
                        {
                            sniper
                        };
                        ChangeState("STATE_WEAPON", weaponArgs);
                    }, delegate {
                        BackState();
                    },false)
                };
                ChangeState("STATE_NEEDUPGRADE", dialogArgs);
            }
            else
            {
                // Every requirement is met: back navigation and main-UI clicks are turned off and
                // the mission is submitted at once.
                ShooterUIManager.Instance.canBack = false;
                GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI").canClick = false;
                Submit(new UIStartMission(param.missionInfo));
            }
        }
        else
        {
            // A mission with a support weapon skips all power checks.
            ShooterUIManager.Instance.canBack = false;
            GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI").canClick = false;
            Submit(new UIStartMission(param.missionInfo));
        }
    }
}
