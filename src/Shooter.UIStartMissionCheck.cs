/// <summary>
/// Checks the player's two weapons against the mission's power needs before starting it, and shows
/// an upgrade or proceed dialog when one falls short. A mission with a support weapon skips every
/// check.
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
        Jalrinor.Excel.WeaponInfo weaponByID = ShooterData.Instance.GetWeaponInfo(param.missionInfo.support);
        Jalrinor.Excel.WeaponInfo weaponInfo = ShooterData.Instance.Weapon1();
        Jalrinor.Excel.WeaponInfo weaponInfo2 = ShooterData.Instance.Weapon2();
        if (string.IsNullOrEmpty(param.missionInfo.support))
        {
            Jalrinor.Excel.WeaponInfo machineGun;
            Jalrinor.Excel.WeaponInfo sniper;
            // The weapon of type 1 is treated as the machine gun and the other as the sniper, so
            // the comparisons below never depend on which slot each weapon is in.
            if (weaponInfo.type == 1)
            {
                machineGun = weaponInfo;
                sniper = weaponInfo2;
            }
            else
            {
                machineGun = weaponInfo2;
                sniper = weaponInfo;
            }
            // Below 70% of the requirement the mission is blocked and only an upgrade is offered.
            // For example, a requirement of 100 blocks at any power under 70.
            if (machineGun.power < param.missionInfo.machine_gun_power * 0.7f)
            {
                object[] value = new object[]
                {
                    new TipsDialog.Message(string.Empty, Localization.Get("UIStartMissionTitle2"), string.Format(Localization.Get("UIStartMissionContant_21") + " {0} --> [ff0000]{1}[-]", machineGun.power, param.missionInfo.machine_gun_power * 0.7f), Localization.Get("UIStartMissionBtn_1"), machineGun.icon_id, delegate {
                        BackState();
                        object[] value2 = new object[]
                        {
                            machineGun
                        };
                        ChangeState("STATE_WEAPON", value2);
                    }, delegate {
                        BackState();
                    },false)
                };
                ChangeState("STATE_NEEDUPGRADE", value);
            }
            else if (machineGun.power < param.missionInfo.machine_gun_power && machineGun.power >= param.missionInfo.machine_gun_power * 0.7f && sniper.power >= param.missionInfo.sniper_power * 0.7f)
            {
                object[] value3 = new object[]
                {
                    new ChoiceDialog.Message(Localization.Get("UIStartMissionTitle1"), string.Format(Localization.Get("UIStartMissionContant_11") + " {0} --> [ff6100]{1}[-]", machineGun.power, param.missionInfo.machine_gun_power), Localization.Get("UIStartMissionBtn_2"), Localization.Get("UIStartMissionBtn_1"), machineGun.icon_id, machineGun.icon_id, delegate {
                        BackState();
                        // A near-transparent black sprite covers the screen during the 0.2 second
                        // delay, so taps cannot reach the menu before the mission starts.
                        UISprite uISprite2 = GameObjectPool.Instance.FindComponent<UISprite>("black");
                        uISprite2.alpha = 0.01f;
                        uISprite2.gameObject.SetActiveRecursively(true);
                        uISprite2.enabled = true;
                        // Back and main-menu clicks are turned off before submitting, so a second
                        // start or a navigation cannot happen while the mission loads.
                        ShooterUIManager.Instance.canBack = false;
                        GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI").canClick = false;
                        Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(delegate(Handler.Message message)
                        {
                            Submit(new UIStartMission(param.missionInfo));
                        },0.2f);
                    }, delegate {
                        BackState();
                        object[] value2 = new object[]
                        {
                            machineGun
                        };
                        ChangeState("STATE_WEAPON", value2);
                    }, delegate {
                        BackState();
                    })
                };
                ChangeState("STATE_HARD", value3);
            }
            else if (sniper.power < param.missionInfo.sniper_power && sniper.power >= param.missionInfo.sniper_power * 0.7f)
            {
                object[] value4 = new object[]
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
                        object[] value2 = new object[]
                        {
                            sniper
                        };
                        ChangeState("STATE_WEAPON", value2);
                    }, delegate {
                        BackState();
                    })
                };
                ChangeState("STATE_HARD", value4);
            }
            else if (sniper.power < param.missionInfo.sniper_power * 0.7f)
            {
                object[] value5 = new object[]
                {
                    new TipsDialog.Message(string.Empty, Localization.Get("UIStartMissionTitle2"), string.Format(Localization.Get("UIStartMissionContant_22") + "{0} --> [ff0000]{1}[-]", sniper.power, param.missionInfo.sniper_power * 0.7f), Localization.Get("UIStartMissionBtn_1"), sniper.icon_id, delegate {
                        BackState();
                        object[] value2 = new object[]
                        {
                            sniper
                        };
                        ChangeState("STATE_WEAPON", value2);
                    }, delegate {
                        BackState();
                    },false)
                };
                ChangeState("STATE_NEEDUPGRADE", value5);
            }
            else
            {
                ShooterUIManager.Instance.canBack = false;
                GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI").canClick = false;
                Submit(new UIStartMission(param.missionInfo));
            }
        }
        else
        {
            ShooterUIManager.Instance.canBack = false;
            GameObjectPool.Instance.FindComponent<MainUIHandler>("_UI").canClick = false;
            Submit(new UIStartMission(param.missionInfo));
        }
    }
}
