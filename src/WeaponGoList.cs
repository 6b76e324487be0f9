/*
 * Drives a weapon-shop carousel. Each WeaponInfo in the list is shown as a 3D weapon model under
 * its own rotation pivot. Only the selected model is active, and the shared camera copies that
 * model's Weapon/Camera_All anchor. Goto and GotoWithoutDownload set the current index and then
 * call UpdateInfo, which reads currentPart and the selected weapon to fill the stat bars and
 * prices and to pick which action panel is visible. Buy, equip, unlock and special-sale clicks
 * receive the WeaponInfo through the button's obj, store its ID in player_weapon1 or
 * player_weapon2 according to weapon type, and redraw. Download and background-timer events,
 * subscribed in Start and removed in OnDestroy, lead to Reset, which rebuilds the list and all
 * models asynchronously and then returns to the same weapon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Events;
using Jalrinor.GameObjects;
using Jalrinor.Net;
using UniRx;


/// <summary>
/// Uses items, gameObjects, currentIndex and goCamera from the base list. LoadAsync sizes
/// gameObjects to items, so gameObjects[i] holds the pivot for items[i], and both must keep the
/// same length and order.
/// </summary>
public class WeaponGoList : AbsGameObjectList<WeaponInfo>
{
    #region Unity Inspector

    /// <summary>
    /// UpdateInfo sets this icon only for weapon types 1 and 2; for any other type it keeps
    /// whatever it last showed.
    /// </summary>
    public UISprite typeIcon;
    public UILabel type;
    public UILabel name;
    public UILabel power;
    public UILabel powerMax;
    public UILabel deliveryTime;


    /// <summary>
    /// Stat rows for damage, crit, reload and accuracy, each filled by SetAttr from UpdateInfo.
    /// </summary>
    public AttrView attView;
    public AttrView criView;
    public AttrView rldView;
    public AttrView accView;

    /// <summary>
    /// Highlight objects for the part being upgraded; UpdateInfo activates at most one of them,
    /// chosen by currentPart.
    /// </summary>
    public GameObject attCurrent;
    public GameObject criCurrent;
    public GameObject rldCurrent;
    public GameObject accCurrent;

    /// <summary>
    /// Drag-rotation of the model is turned off while a part is selected and turned back on when
    /// currentPart is empty or unrecognised.
    /// </summary>
    public NGUIDrag3D drag3d;

    public UILabel equip;
    public NGUIClick equipBtn;

    public UILabel equiped;
    public UISprite equipedBtn;

    public UISprite buyIcon;
    public UILabel buyLabel;
    public NGUIClick buyBtn;

    public UISprite lockBuyIcon;
    public UILabel lockBuyLabel;

    public UISprite levelUpIcon;
    public UILabel levelUpLabel;

    public UISprite levelUpOptionIcon;
    public UILabel levelUpOptionLabel;

    /// <summary>
    /// Both unlock buttons get the same OnUnlockClick handler and the same weapon when the weapon
    /// is level-locked.
    /// </summary>
    public NGUIClick unlockBtn;
    public NGUIClick unlockBtn2;
    public UILabel lockedLabel;

    public UISprite specialIcon;
    public UILabel specialTime;
    public UILabel specialBefore;
    public UILabel specialAfter;
    public NGUIClick specialBtn;

    public GameObject lockedGo;
    public GameObject unlockGo;

    /// <summary>
    /// Action panels. Each branch of UpdateInfo's state chain turns one on and the rest off; the
    /// ownership checks further down may turn buyGo on again.
    /// </summary>
    public GameObject levelUpGo;
    public GameObject deliveryGo;
    public GameObject buyGo;
    public GameObject ownedGo;
    public GameObject specialSaleGo;
    public GameObject maxGo;

    /// <summary>
    /// Scroll arrows, shown or hidden by UpdateInfo according to where currentIndex sits in the
    /// list.
    /// </summary>
    public GameObject next;
    public GameObject last;

    public UILabel partLabel;
    public UISprite partIcon;

    /// <summary>
    /// Progress row, visible while DownloadManager has a downloader for the selected weapon;
    /// UpdateProgress fills it.
    /// </summary>
    public GameObject downloadProgressGo;
    public UILabel downloadProgressLabel;
    public UISprite downloadProgress;


    #endregion

    /// <summary>
    /// Selected upgrade part key ("PART_ATT", "PART_CRI", "PART_RLD" or "PART_ACC"), or empty for
    /// none. It is cleared when the index changes or Reset runs, and UpdateInfo compares it to pick
    /// highlights and panels.
    /// </summary>
    public string currentPart;

    /// <summary>
    /// Weapon last chosen by Goto or GotoWithoutDownload. The download handlers, OnTimer and
    /// UpdateProgress key off this field, while UpdateInfo reads the current item through
    /// GetCurrent.
    /// </summary>
    public WeaponInfo weaponInfo;

    /// <summary>
    /// SetAttr records here the label and values of the most recent updatable stat row it drew.
    /// </summary>
    public UILabel nextValueLabel;
    public float currentValue;
    public string nextValue;

    /// <summary>
    /// Helper object created lazily by RefreshC to measure the current model's offset in camera
    /// space.
    /// </summary>
    private GameObject tempGo;

    public Vector3 positionSpeed = Vector3.one;
    public Vector3 eulerSpeed = Vector3.one;
    /// <summary>
    /// Length in seconds of the RefreshC slide.
    /// </summary>
    public float time = 1f;

    /// <summary>
    /// UTC time taken once per Update, so both countdowns below use the same instant.
    /// </summary>
    DateTime now;

    /// <summary>
    /// Realtime of the last download-triggered Reset; OnDownloadFinish ignores finishes that come
    /// within 2 seconds of it.
    /// </summary>
    private float lastResetTime;

    #region Unity Lifecycle

    private void Start()
    {
        // Each subscription here is removed in OnDestroy with the same handler.
        DownloadManager.Instance.onFinish += OnDownloadFinish;
        DownloadManager.Instance.onProgress += OnDownloadProgress;
        EventManager.Instance.Register<BgTimer.BgTimerItem>(OnTimer);
    }

    private void Update()
    {
        now = DateTime.UtcNow;
        if (deliveryTime != null && WeaponAssembler.Instance.item != null)
        {
            // Only the hour, minute and second parts are kept, so days are dropped: 1 day 2:03:04
            // remaining shows as 02:03:04.
            TimeSpan t0 = WeaponAssembler.Instance.item.time - now;
            deliveryTime.text = new TimeSpan(t0.Hours, t0.Minutes, t0.Seconds).ToString();
        }
        if (specialItem != null)
        {
            TimeSpan t1 = specialItem.time - now;
            // Clamped so that an expired sale reads 00:00:00 instead of a negative time.
            if (t1 < TimeSpan.Zero)
            {
                t1 = TimeSpan.Zero;
            }
            specialTime.text = new TimeSpan(t1.Hours, t1.Minutes, t1.Seconds).ToString();
        }
    }

    /// <summary>
    /// Power is drawn in this gold tone normally and in nextColor while an upgrade preview is
    /// shown.
    /// </summary>
    private static Color powerNormalColor = new Color(246f / 255f, 220f / 255f, 151f / 255f);
    private static Color normalColor = Color.white;
    private static Color nextColor = Color.green;
    #endregion

    public WeaponInfo GetCurrent()
    {
        return GetItem(currentIndex);
    }

    /// <summary>
    /// Returns -1 when no list is loaded or the weapon is not in it. IndexOf matches with Equals,
    /// which Reset relies on after the list is reloaded.
    /// </summary>
    public int GetIndex(WeaponInfo weaponInfo)
    {
        return items != null ? items.IndexOf(weaponInfo) : -1;
    }

    /// <summary>
    /// Wraps the index by one list length in either direction and then clamps it. With 5 items, 5
    /// becomes 0 and -1 becomes 4. 12 becomes 7, is clamped to 5, and returns null. -7 becomes -2,
    /// is clamped to 0, and returns items[0]. A null list returns null.
    /// </summary>
    public WeaponInfo GetItem(int index)
    {
        if (items == null)
        {
            return null;
        }
        if (index >= items.Count)
        {
            index -= items.Count;
        }
        else if (index < 0)
        {
            index += items.Count;
        }
        index = Math.Max(0, Math.Min(items.Count, index));
        return items != null ? items.Count <= index || index < 0 ? null : items[index] : null;
    }

    public override void Goto(int index)
    {
        // Moving to a different weapon clears currentPart, so no upgrade highlight carries over;
        // selecting the same index again keeps it.
        index = CalcIndex(index);
        if (currentIndex != index)
        {
            currentPart = string.Empty;
        }
        currentIndex = index;
        for (int i = 0; i < gameObjects.Length; i++)
        {
            GameObject go = gameObjects[i];
            if (go != null)
            {
                if (i == currentIndex)
                {
                    go.SetActiveRecursively(true);
                    // The shared camera copies the pose of this anchor, so each model is framed by
                    // its own prefab. A model without this child throws here.
                    Transform cameraTransform = go.transform.Find("Weapon/Camera_All");
                    goCamera.transform.position = cameraTransform.position;
                    goCamera.transform.rotation = cameraTransform.rotation;
                    // The shared drag component on the pooled weapon_render object is pointed at
                    // the new pivot, so dragging rotates the visible model.
                    GameObjectPool.Instance.FindComponent<NGUIDrag3D>("weapon_render").target = go.transform;
                }
                else
                {
                    go.SetActiveRecursively(false);
                }
            }
        }

        weaponInfo = GetItem(index);
        // When the weapon screen is the current UI state, its message array is replaced so that
        // the state holds the newly selected weapon.
        if ("STATE_WEAPON".Equals(ShooterUIManager.Instance.currentStateName))
        {
            (ShooterUIManager.Instance.currentState as WeaponState).msgs = new object[] { weaponInfo };
        }

        // On high-end devices, a weapon with a download_url not yet present locally starts a
        // download keyed by its ID, and the list is rebuilt at once. Reset ends in
        // GotoWithoutDownload, which skips this check, so the rebuild starts no second download.
        if (SysInfoManager.IsSysLevelHigh && !string.IsNullOrEmpty(weaponInfo.download_url) && !DownloadManager.Exists(weaponInfo.download_url))
        {
            DownloadManager.Instance.Download(weaponInfo.ID, "http://assets.example/EliteKiller/V1/" + weaponInfo.download_url);
            Reset(weaponInfo);
        }
        UpdateInfo();
        // The tutorial manager is notified on every selection.
        GameObjectPool.Instance.FindComponent<MainMenuTutorialManager>("MainMenuTutorialManager").StartUpgrade();
    }

    /// <summary>
    /// Same selection steps as Goto, without the UI-state update or the download check; Reset uses
    /// it as its last step. It does not skip empty slots, so it expects every entry of gameObjects
    /// to be filled.
    /// </summary>
    public void GotoWithoutDownload(int index)
    {
        index = CalcIndex(index);
        if (currentIndex != index)
        {
            currentPart = string.Empty;
        }
        currentIndex = index;
        for (int i = 0; i < gameObjects.Length; i++)
        {
            GameObject go = gameObjects[i];
            if (i == currentIndex)
            {
                go.SetActiveRecursively(true);
                Transform cameraTransform = go.transform.Find("Weapon/Camera_All");
                goCamera.transform.position = cameraTransform.position;
                goCamera.transform.rotation = cameraTransform.rotation;
                GameObjectPool.Instance.FindComponent<NGUIDrag3D>("weapon_render").target = go.transform;
            }
            else
            {
                go.SetActiveRecursively(false);
            }
        }

        weaponInfo = GetItem(index);
        UpdateInfo();
        GameObjectPool.Instance.FindComponent<MainMenuTutorialManager>("MainMenuTutorialManager").StartUpgrade();
    }

    private bool IsUpdatable(string currentPart, string part, WeaponInfo weaponInfo)
    {
        // True only when a part is selected, that part equals part, and the weapon reports it as
        // upgradable. UpdateInfo passes currentPart for both arguments to ask about the selected
        // part itself.
        return !string.IsNullOrEmpty(currentPart) && currentPart == part && weaponInfo != null && weaponInfo.IsUpdatable(part);
    }

    public override GameObject Load(WeaponInfo t)
    {
        // The model's Dummy_Rotate child becomes the parent of the model, so the list moves and
        // rotates that pivot rather than the model root; the pivot is then placed under this list.
        GameObject go = AbsWeapon.CreateWeapon(t.ID).gameObject;
        go.name = "Weapon";
        Transform dummyRotateTransform = go.transform.Find("Dummy_Rotate");
        // Dummy_Rotate is detached first, because a transform cannot be made a child of its own
        // descendant.
        dummyRotateTransform.parent = null;
        go.transform.parent = dummyRotateTransform;
        // The layer is applied to the whole hierarchy, not only the root.
        go.SetLayerRecursively(LayerMask.NameToLayer("Weapon"));

        dummyRotateTransform.transform.parent = transform;
        return dummyRotateTransform.gameObject;
    }

    /// <summary>
    /// Destroys the previous models, sizes gameObjects to the new list, and requests every weapon
    /// asynchronously. Callbacks may complete in any order.
    /// </summary>
    public void LoadAsync(Action callback)
    {
        if (items != null)
        {
            if (gameObjects != null)
            {
                for (int i = 0; i < gameObjects.Length; i++)
                {
                    Destroy(gameObjects[i]);
                }
            }
            gameObjects = new GameObject[items.Count];
            int totalCount = items.Count;
            for (int index = 0; index < items.Count; index++)
            {
                // The index is copied per iteration so each callback writes to its own slot, not
                // to the loop variable's final value.
                int weaponIndex = index;
                AbsWeapon.CreateWeapon(GetItem(weaponIndex).ID, weapon =>
                {
                    if (weapon != null && weapon.gameObject != null)
                    {
                        GameObject go = weapon.gameObject;
                        go.name = "Weapon";
                        Transform dummyRotateTransform = go.transform.Find("Dummy_Rotate");
                        dummyRotateTransform.parent = null;
                        go.transform.parent = dummyRotateTransform;
                        go.SetLayerRecursively(LayerMask.NameToLayer("Weapon"));

                        dummyRotateTransform.transform.parent = transform;
                        gameObjects[weaponIndex] = dummyRotateTransform.gameObject;
                        // New models start hidden; GotoWithoutDownload activates the selected one.
                        gameObjects[weaponIndex].SetActiveRecursively(false);
                    }
                    // The count drops on every completion, failed ones included, so callback runs
                    // once as many completions as items have arrived. An empty list makes no
                    // request and never calls callback, and a null list does nothing.
                    totalCount--;
                    if (totalCount == 0)
                    {
                        callback();
                    }
                });
            }
        }
    }

    public void OnBuyClick(GameObject go, object obj)
    {
        // obj is the WeaponInfo that UpdateInfo stored on buyBtn.
        if (obj != null)
        {
            WeaponInfo weaponInfo = (WeaponInfo)obj;
            ShooterData.Instance.BuyItemInfo(weaponInfo.ID, 1, (itemInfo) =>
            {
                GameContext.Instance.tutorials_upgrade = true;
                WeaponInfo curWeapon = ShooterData.Instance.GetWeaponInfo(GameContext.Instance.player_weapon1);
                // After a successful purchase the weapon is equipped by type: if it matches the
                // type of the slot-1 weapon it replaces slot 1, otherwise it goes to slot 2.
                if (weaponInfo.type == curWeapon.type)
                {
                    GameContext.Instance.player_weapon1 = weaponInfo.ID;
                }
                else
                {
                    GameContext.Instance.player_weapon2 = weaponInfo.ID;
                }
                ShooterSoundManager.Instance.PlayEffect("fx_levelup");
                FlurryLogger.Instance.Weapon_Purchase(weaponInfo.ID, GameContext.Instance.st_install_day, GameContext.Instance.st_mission_max, itemInfo.ID);
            });

            // The redraw is scheduled 0.2 s after the click whether or not the purchase callback
            // has run yet.
            SingletonScript<Handler>.Instance.HandleDelay((a) =>
            {
                UpdateInfo();
            }, 0.2f);
        }
    }


    /// <summary>
    /// Equips without any purchase, using the same type-to-slot rule as buying, and redraws at
    /// once.
    /// </summary>
    public void OnEquipClick(GameObject go, object obj)
    {
        if (obj != null)
        {
            WeaponInfo weaponInfo = (WeaponInfo)obj;
            WeaponInfo curWeapon = ShooterData.Instance.GetWeaponInfo(GameContext.Instance.player_weapon1);
            if (weaponInfo.type == curWeapon.type)
            {
                GameContext.Instance.player_weapon1 = weaponInfo.ID;
            }
            else
            {
                GameContext.Instance.player_weapon2 = weaponInfo.ID;
            }
            UpdateInfo();
        }
    }

    public void OnUnlockClick(GameObject go, object obj)
    {
        if (obj != null)
        {
            WeaponInfo weaponInfo = (WeaponInfo)obj;
            ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(weaponInfo.limit_price_type);
            // The dialog fills {0} with limit_level, {1} with the currency's emoticon string and
            // {2} with limit_price_count, so the price reads count then icon inside green markup.
            ShooterUIManager.Instance.Next("STATE_UNLOCK", new TipsDialog.Message(string.Empty, Localization.Get("UnlockTitle"), string.Format(Localization.Get("UnlockContant_f") + " [00ff00]{0}[-]," + Localization.Get("UnlockContant_b") + "[00ff00]{2}{1}[-].", weaponInfo.limit_level, ShooterData.Instance.GetEmotionStr(itemInfo.icon), weaponInfo.limit_price_count), weaponInfo.limit_price_count.ToString(), itemInfo.icon, () =>
            {
                // Confirming unlocks the weapon, equips it by the usual type rule and closes the
                // dialog; cancelling only closes it.
                ShooterData.Instance.UnlockWeaponInfo(weaponInfo, unlockedItem =>
                {
                    ShooterSoundManager.Instance.PlayEffect("fx_unlock");
                    WeaponInfo curWeapon = ShooterData.Instance.GetWeaponInfo(GameContext.Instance.player_weapon1);
                    if (weaponInfo.type == curWeapon.type)
                    {
                        GameContext.Instance.player_weapon1 = weaponInfo.ID;
                    }
                    else
                    {
                        GameContext.Instance.player_weapon2 = weaponInfo.ID;
                    }
                    ShooterUIManager.Instance.Last();
                }, null);
                // Runs right after the unlock request is made, not after it succeeds.
                UpdateInfo();
            }, () =>
            {
                ShooterUIManager.Instance.Last();
            }));
        }
    }

    private void OnDownloadFinish(IDownloader downloader)
    {
        // Matches by whether the downloader ID contains the selected weapon's ID.
        if (weaponInfo != null && downloader != null && downloader.Id.Contains(weaponInfo.ID))
        {
            // UniRx's MainThreadDispatcher moves the handling onto Unity's main thread before any
            // UI or scene object is touched.
            MainThreadDispatcher.Post(() =>
            {
                switch (downloader.CurrentState)
                {
                    // Errors show a toast, but the reset check below still runs.
                    case State.Error:
                    case State.ErrorMd5:
                        UIToaster.Instance.Toast("Network connect failed!");
                        break;
                }
                WeaponInfo currentWeapon = GetItem(currentIndex);
                // Rebuilds only when the finished download belongs to the weapon shown now and
                // more than 2 seconds have passed since the last such rebuild. With finishes at
                // 10.0 s and 11.5 s, only the first one rebuilds.
                if (downloader != null && currentWeapon != null && downloader.Id.Contains(currentWeapon.ID) && Time.realtimeSinceStartup - lastResetTime > 2f)
                {
                    lastResetTime = Time.realtimeSinceStartup;
                    Reset(currentWeapon);
                }
                FlurryLogger.Instance.Download_Weapon(this.weaponInfo.ID, GameContext.Instance.st_install_day);
            });
        }
    }

    private void OnDownloadProgress(IDownloader downloader)
    {
        // Progress for the selected weapon redraws the bar on the main thread.
        if (weaponInfo != null && downloader.Id.Contains(weaponInfo.ID))
        {
            MainThreadDispatcher.Post(() =>
            {
                UpdateProgress();
            });
        }
    }

    private void OnDestroy()
    {
        DownloadManager.Instance.onFinish -= OnDownloadFinish;
        DownloadManager.Instance.onProgress -= OnDownloadProgress;
        EventManager.Instance.Unregister<BgTimer.BgTimerItem>(OnTimer);
    }

    /// <summary>
    /// Reloads the list for the given weapon and rebuilds all models. Only after every model
    /// callback has returned does it select that weapon again; until then gameObjects holds empty
    /// slots.
    /// </summary>
    public void Reset(WeaponInfo weaponInfo)
    {
        currentPart = string.Empty;
        items = ShooterData.Instance.GetWeaponInfos(weaponInfo);
        LoadAsync(() =>
        {
            // A weapon missing from the new list gives -1, which is handed to CalcIndex.
            GotoWithoutDownload(GetIndex(weaponInfo));
        });
    }

    public override void ScrollTo(int index)
    {
        // Scrolling jumps straight to the index through Goto, including its download check.
        Goto(index);
    }

    public override IEnumerator ScrollToC(int index)
    {
        // Runs the base scroll coroutine step by step, passes on each value it yields, and redraws
        // once at the end.
        IEnumerator coroutine = base.ScrollToC(index);
        while (coroutine.MoveNext())
        {
            yield return coroutine.Current;
        }
        UpdateInfo();
    }

    public virtual void Refresh()
    {
        // Starts the slide animation and redraws the labels at once, without waiting for the slide
        // to finish.
        this.StartCoroutine(RefreshC());
        UpdateInfo();
    }


    public virtual IEnumerator RefreshC()
    {
        if (tempGo == null)
        {
            tempGo = new GameObject("tempGo");
            tempGo.transform.parent = transform;
        }
        // Parking tempGo at the current model and then reparenting it under the camera gives that
        // model's offset in camera space.
        tempGo.transform.position = gameObjects[currentIndex].transform.position;
        tempGo.transform.parent = goCamera.transform;
        Vector3 oldPositionOffset = tempGo.transform.localPosition;
        Vector3 oldEulerOffset = tempGo.transform.localEulerAngles;
        float currentTime = 0f;
        while (currentTime <= this.time)
        {
            // The offset is lerped toward the base positionOffset. Once currentTime passes time,
            // the last frame may use a ratio slightly above 1, which Vector3.Lerp clamps to 1.
            Vector3 currentOffset = goCamera.transform.position + goCamera.transform.rotation * Vector3.Lerp(oldPositionOffset, this.positionOffset, currentTime / time);
            for (int i = 0; i < gameObjects.Length; i++)
            {
                GameObject go = gameObjects[i];
                // Models are spaced gameObjectGap apart along the camera axes by their distance
                // from the current one. With currentIndex 2, model 0 sits 2 gaps back and model 3
                // one gap ahead.
                go.transform.position = currentOffset + goCamera.transform.rotation * ((i - currentIndex) * gameObjectGap);
                go.transform.eulerAngles = goCamera.transform.eulerAngles + Vector3.Lerp(oldEulerOffset, oldEulerOffset, currentTime / time);
            }
            currentTime += Time.deltaTime;
            yield return null;
        }
        yield return null;
    }


    /// <summary>
    /// One stat row: prg1 shows the current value, prg2 the previewed next value, and upgradable
    /// marks a part that can be upgraded; SetAttr hides prg3 and the up/down parts.
    /// </summary>
    [Serializable]
    public class AttrView
    {
        public UILabel valueLabel;
        public UILabel valueMaxLabel;
        public UILabel upLabel;
        public UILabel downLabel;
        public UISprite upSprite;
        public UISprite downSprite;
        public UISprite prg1;
        public UISprite prg2;
        public UISprite prg3;
        public UISprite upgradable;
    }

    /// <summary>
    /// Bars are scaled by max, the game-wide cap from GameContext, not by valueMax. For value 40,
    /// valueNext 50 and max 100, prg1 is 0.4, prg2 is 0.5, and the label reads 40+10.
    /// </summary>
    private void SetAttr(bool updatable, float value, float valueNext, float valueMax, int max, AttrView attrView)
    {
        if (updatable)
        {
            this.currentValue = value;
            this.nextValue = "+" + (valueNext - value);
            attrView.valueLabel.text = value + this.nextValue;
            attrView.valueLabel.color = nextColor;

            attrView.prg2.fillAmount = valueNext * 1f / max;
            attrView.prg2.enabled = true;
            // UpdateInfo draws the rows in the order att, cri, rld, acc, so these fields end up
            // holding the last updatable row drawn.
            nextValueLabel = attrView.valueLabel;
        }
        else
        {
            attrView.valueLabel.text = value.ToString();
            attrView.valueLabel.color = normalColor;
            attrView.prg2.enabled = false;
        }
        attrView.valueMaxLabel.text = "/" + valueMax.ToString();
        attrView.upLabel.enabled = false;
        attrView.downLabel.enabled = false;
        attrView.upSprite.enabled = false;
        attrView.downSprite.enabled = false;

        attrView.prg1.fillAmount = value * 1f / max;

        attrView.prg3.enabled = false;
    }
    public void UpdateInfo()
    {
        // At index 0 only the next arrow shows, and at the last index only the last arrow. A
        // one-item list takes the first case.
        if (currentIndex == 0)
        {
            next.SetActiveRecursively(true);
            last.SetActiveRecursively(false);
        }
        else if (currentIndex == gameObjects.Length - 1)
        {
            next.SetActiveRecursively(false);
            last.SetActiveRecursively(true);
        }
        else
        {
            next.SetActiveRecursively(true);
            last.SetActiveRecursively(true);
        }

        // Only the selected part's highlight shows, and dragging is disabled while a part is
        // selected. Empty or unknown values fall to default.
        switch (currentPart)
        {
            case "PART_ATT":
                attCurrent.SetActiveRecursively(true);
                criCurrent.SetActiveRecursively(false);
                rldCurrent.SetActiveRecursively(false);
                accCurrent.SetActiveRecursively(false);
                drag3d.enabled = false;
                break;
            case "PART_CRI":
                attCurrent.SetActiveRecursively(false);
                criCurrent.SetActiveRecursively(true);
                rldCurrent.SetActiveRecursively(false);
                accCurrent.SetActiveRecursively(false);
                drag3d.enabled = false;
                break;
            case "PART_RLD":
                attCurrent.SetActiveRecursively(false);
                criCurrent.SetActiveRecursively(false);
                rldCurrent.SetActiveRecursively(true);
                accCurrent.SetActiveRecursively(false);
                drag3d.enabled = false;
                break;
            case "PART_ACC":
                attCurrent.SetActiveRecursively(false);
                criCurrent.SetActiveRecursively(false);
                rldCurrent.SetActiveRecursively(false);
                accCurrent.SetActiveRecursively(true);
                drag3d.enabled = false;
                break;
            default:
                attCurrent.SetActiveRecursively(false);
                criCurrent.SetActiveRecursively(false);
                rldCurrent.SetActiveRecursively(false);
                accCurrent.SetActiveRecursively(false);
                drag3d.enabled = true;
                break;
        }

        WeaponInfo weaponInfo = GetCurrent();
        if (weaponInfo != null)
        {
            name.text = (weaponInfo.name);

            // With the selected part upgradable, power shows the current value plus power_init ×
            // power_up_percent, truncated. For 200 × 0.15 that gives +30; the added 0.01 keeps a
            // product such as 29.9999 from truncating to 29.
            if (IsUpdatable(currentPart, currentPart, weaponInfo))
            {
                power.text = weaponInfo.power + "+" + (int)(weaponInfo.power_init * weaponInfo.power_up_percent + 0.01f);
                power.color = nextColor;
            }
            else
            {
                // Otherwise power is capped at powerMax for display.
                power.text = Mathf.Min(weaponInfo.power, weaponInfo.powerMax).ToString();
                power.color = powerNormalColor;
            }
            powerMax.text = "/" + weaponInfo.powerMax;

            switch (weaponInfo.type)
            {
                case 1:
                    type.text = "Assault";
                    NGUIRes.SetIcon(typeIcon, "UI/All0.gunstyle_01", true);
                    break;
                case 2:
                    type.text = ("Sniper");
                    NGUIRes.SetIcon(typeIcon, "UI/All0.gunstyle_02", true);
                    break;
            }

            // currentPart equals at most one key, so at most one of these flags is true.
            bool attrUpdatable = IsUpdatable(currentPart, "PART_ATT", weaponInfo);
            bool criUpdatable = IsUpdatable(currentPart, "PART_CRI", weaponInfo);
            bool rldUpdatable = IsUpdatable(currentPart, "PART_RLD", weaponInfo);
            bool accUpdatable = IsUpdatable(currentPart, "PART_ACC", weaponInfo);

            // If attack is selected, the preview is dmgNext. Otherwise it is dmg plus the
            // dmgExtraList step of the selected part from its level to the next, with both indices
            // clamped to the list. With dmgExtraList [0,5,12,20], criLevel 1 and crit selected,
            // the preview is dmg + 12 - 5. At criLevel 3 both indices clamp to 3, so the gain is
            // 0.
            float valueNext = !attrUpdatable ? weaponInfo.dmg + (criUpdatable ? weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.criLevel + 1))] - weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.criLevel))] : 0) + (rldUpdatable ? weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.rldLevel + 1))] - weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.rldLevel))] : 0) + (accUpdatable ? weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.accLevel + 1))] - weaponInfo.dmgExtraList[Mathf.Min(weaponInfo.dmgExtraList.Length - 1, Mathf.Max(0, weaponInfo.accLevel))] : 0) : weaponInfo.dmgNext;
            // The damage row shows a preview whenever any part is updatable, since the other parts
            // raise damage through dmgExtraList.
            SetAttr(attrUpdatable || criUpdatable || rldUpdatable || accUpdatable, weaponInfo.dmg, valueNext, weaponInfo.dmgMax, GameContext.Instance.weapon_att_max, attView);
            SetAttr(criUpdatable, (int)weaponInfo.cri, (int)weaponInfo.criNext, (int)weaponInfo.criMax, GameContext.Instance.weapon_cri_max, criView);
            // Reload is shown as 100 divided by the reload value, so a faster reload gives a
            // bigger number: 0.5 shows 200 and 2 shows 50. A non-positive value shows 100.
            SetAttr(rldUpdatable, (int)(weaponInfo.rld <= 0 ? 100 : (100 / weaponInfo.rld)), (int)(weaponInfo.rldNext <= 0 ? 100 : (100 / weaponInfo.rldNext)), (int)(weaponInfo.rldMax <= 0 ? 100 : 100 / weaponInfo.rldMax), GameContext.Instance.weapon_rld_max, rldView);
            SetAttr(accUpdatable, weaponInfo.acc, weaponInfo.accNext, weaponInfo.accMax, GameContext.Instance.weapon_acc_max, accView);

            // The first matching state wins. An upgrade in progress for this weapon and part shows
            // delivery. A selected upgradable part shows level-up costs. The owned states show
            // owned or max. A special sale shows the sale panel, and anything else shows buy.
            if (WeaponAssembler.Instance.IsUpdating(weaponInfo) && WeaponAssembler.Instance.IsUpdating(currentPart))
            {
                levelUpGo.SetActiveRecursively(false);
                deliveryGo.SetActiveRecursively(true);
                buyGo.SetActiveRecursively(false);
                ownedGo.SetActiveRecursively(false);
                specialSaleGo.SetActiveRecursively(false);
                maxGo.SetActiveRecursively(false);
            }
            else if (!string.IsNullOrEmpty(currentPart) && weaponInfo.IsUpdatable(currentPart))
            {
                levelUpGo.SetActiveRecursively(true);
                deliveryGo.SetActiveRecursively(false);
                buyGo.SetActiveRecursively(false);
                ownedGo.SetActiveRecursively(false);
                specialSaleGo.SetActiveRecursively(false);
                maxGo.SetActiveRecursively(false);
                NGUIRes.SetIcon(levelUpIcon, ShooterData.Instance.GetItemInfo(weaponInfo.GetUpPriceType(currentPart)).icon);
                // Shows the amount held against the amount needed for this part's upgrade.
                levelUpLabel.text = ShooterData.Instance.GetItemInfo(weaponInfo.GetUpPriceType(currentPart)).count + "/" + weaponInfo.GetUpPrice(currentPart);
                NGUIRes.SetIcon(levelUpOptionIcon, ShooterData.Instance.GetItemInfo(weaponInfo.GetUpOptionPriceType(currentPart)).icon);
                levelUpOptionLabel.text = weaponInfo.GetUpOptionPrice(currentPart).ToString();
            }
            else if (weaponInfo.isOwned && weaponInfo.IsUpdatable(currentPart))
            {
                levelUpGo.SetActiveRecursively(false);
                deliveryGo.SetActiveRecursively(false);
                buyGo.SetActiveRecursively(false);
                ownedGo.SetActiveRecursively(true);
                specialSaleGo.SetActiveRecursively(false);
                maxGo.SetActiveRecursively(false);
            }
            else if (weaponInfo.isOwned && !string.IsNullOrEmpty(currentPart) && !weaponInfo.IsUpdatable(currentPart))
            {
                levelUpGo.SetActiveRecursively(false);
                deliveryGo.SetActiveRecursively(false);
                buyGo.SetActiveRecursively(false);
                ownedGo.SetActiveRecursively(false);
                specialSaleGo.SetActiveRecursively(false);
                maxGo.SetActiveRecursively(true);
            }
            else if (weaponInfo.isOwned && string.IsNullOrEmpty(currentPart) && !weaponInfo.IsUpdatable(currentPart))
            {
                levelUpGo.SetActiveRecursively(false);
                deliveryGo.SetActiveRecursively(false);
                buyGo.SetActiveRecursively(false);
                ownedGo.SetActiveRecursively(true);
                specialSaleGo.SetActiveRecursively(false);
                maxGo.SetActiveRecursively(false);
            }
            else if (weaponInfo.isSpecialSale)
            {
                // A sale weapon also hides both equip controls.
                equip.enabled = false;
                equipBtn.gameObject.SetActiveRecursively(false);
                equiped.enabled = false;
                equipedBtn.gameObject.SetActiveRecursively(false);
                levelUpGo.SetActiveRecursively(false);
                deliveryGo.SetActiveRecursively(false);
                buyGo.SetActiveRecursively(false);
                ownedGo.SetActiveRecursively(false);
                specialSaleGo.SetActiveRecursively(true);
                maxGo.SetActiveRecursively(false);
                NGUIRes.SetIcon(specialIcon, ShooterData.Instance.GetItemInfo(weaponInfo.special_price_tye).icon);
                specialBefore.text = ShooterData.Instance.GetItemInfo(weaponInfo.ID).price_count.ToString();
                specialAfter.text = weaponInfo.special_price.ToString();
                // Clearing first stops a new handler from being added on every redraw, since
                // UpdateInfo runs after each selection and click.
                specialBtn.ClearListener();
                specialBtn.obj = weaponInfo;
                specialBtn.onClick += OnSpecialClick;
                // Update counts down from this timer item.
                specialItem = BgTimer.Instance.GetItem("WEAPON_SPECIAL" + weaponInfo.ID);
            }
            else
            {
                levelUpGo.SetActiveRecursively(false);
                deliveryGo.SetActiveRecursively(false);
                buyGo.SetActiveRecursively(true);
                ownedGo.SetActiveRecursively(false);
                specialSaleGo.SetActiveRecursively(false);
                maxGo.SetActiveRecursively(false);
                buyBtn.ClearListener();
                buyBtn.obj = weaponInfo;
                buyBtn.onClick += OnBuyClick;
            }

            // The buy and locked-buy prices are filled every time, even while their panels are
            // hidden.
            NGUIRes.SetIcon(buyIcon, ShooterData.Instance.GetCostItemInfo(weaponInfo.ID).icon);
            buyLabel.text = ShooterData.Instance.GetItemInfo(weaponInfo.ID).price_count.ToString();

            NGUIRes.SetIcon(lockBuyIcon, ShooterData.Instance.GetCostItemInfo(weaponInfo.ID).icon);
            lockBuyLabel.text = ShooterData.Instance.GetItemInfo(weaponInfo.ID).price_count.ToString();

            // The lock visuals are reset here; the branches below turn them back on only for
            // level-locked weapons.
            lockedGo.SetActiveRecursively(false);
            unlockGo.SetActiveRecursively(false);
            lockedLabel.enabled = false;

            if (weaponInfo.isEquiped)
            {
                equip.enabled = false;
                equipBtn.gameObject.SetActiveRecursively(false);
                equiped.enabled = true;
                equipedBtn.gameObject.SetActiveRecursively(true);

                attView.upgradable.enabled = weaponInfo.IsUpdatable("PART_ATT");
                criView.upgradable.enabled = weaponInfo.IsUpdatable("PART_CRI");
                rldView.upgradable.enabled = weaponInfo.IsUpdatable("PART_RLD");
                accView.upgradable.enabled = weaponInfo.IsUpdatable("PART_ACC");
            }
            else if (weaponInfo.isOwned)
            {
                equip.enabled = true;
                equipBtn.gameObject.SetActiveRecursively(true);
                equiped.enabled = false;
                equipedBtn.gameObject.SetActiveRecursively(false);
                equipBtn.ClearListener();
                equipBtn.obj = weaponInfo;
                equipBtn.onClick += OnEquipClick;
                attView.upgradable.enabled = weaponInfo.IsUpdatable("PART_ATT");
                criView.upgradable.enabled = weaponInfo.IsUpdatable("PART_CRI");
                rldView.upgradable.enabled = weaponInfo.IsUpdatable("PART_RLD");
                accView.upgradable.enabled = weaponInfo.IsUpdatable("PART_ACC");
            }
            else
            {
                // A weapon that is not owned can be bought once it is explicitly unlocked or the
                // player has reached limit_level. Sale weapons keep the state set by the panel
                // chain.
                if (weaponInfo.limit_unlocked || weaponInfo.limit_level <= GameContext.Instance.player_level)
                {
                    if (!weaponInfo.isSpecialSale)
                    {
                        equip.enabled = false;
                        equipBtn.gameObject.SetActiveRecursively(false);
                        equiped.enabled = false;
                        equipedBtn.gameObject.SetActiveRecursively(false);
                        buyGo.SetActiveRecursively(true);
                        attView.upgradable.enabled = false;
                        criView.upgradable.enabled = false;
                        rldView.upgradable.enabled = false;
                        accView.upgradable.enabled = false;
                    }
                }
                else
                {
                    if (!weaponInfo.isSpecialSale)
                    {
                        lockedGo.SetActiveRecursively(true);
                        unlockGo.SetActiveRecursively(true);
                        lockedLabel.enabled = true;
                        // Shows the required level, for example "Lv.12".
                        lockedLabel.text = "Lv." + weaponInfo.limit_level;
                        unlockBtn.ClearListener();
                        unlockBtn.obj = weaponInfo;
                        unlockBtn.onClick += OnUnlockClick;
                        unlockBtn2.ClearListener();
                        unlockBtn2.obj = weaponInfo;
                        unlockBtn2.onClick += OnUnlockClick;
                        equip.enabled = false;
                        equipBtn.gameObject.SetActiveRecursively(false);
                        equiped.enabled = false;
                        equipedBtn.gameObject.SetActiveRecursively(false);
                        buyGo.SetActiveRecursively(false);
                        attView.upgradable.enabled = false;
                        criView.upgradable.enabled = false;
                        rldView.upgradable.enabled = false;
                        accView.upgradable.enabled = false;
                    }
                }
            }



            if (weaponInfo.IsShowPart())
            {
                partLabel.enabled = true;
                partIcon.enabled = true;
                // Shows how many of the item named by the weapon's price field are held against
                // price_count; holding 3 of a required 10 reads 3/10.
                ItemInfo itemInfo = ShooterData.Instance.GetItemInfo(weaponInfo.ID);
                ItemInfo icon = ShooterData.Instance.GetItemInfo(itemInfo.price);
                partLabel.text = icon.count + "/" + itemInfo.price_count;
                NGUIRes.SetIcon(partIcon, icon.icon);
            }
            else
            {
                partLabel.enabled = false;
                partIcon.enabled = false;
            }

            // The downloader is cached in a field so that UpdateProgress can reuse it.
            downloader = DownloadManager.Instance.GetDownloader(weaponInfo.ID);
            if (downloader != null)
            {
                downloadProgressGo.SetActiveRecursively(true);
            }
            else
            {
                downloadProgressGo.SetActiveRecursively(false);
            }
        }
    }

    IDownloader downloader;

    /// <summary>
    /// Fills the bar with CurrentSize / TotalSize: 1.5 MB of 6 MB gives 0.25. The 1f factor makes
    /// the division floating point if the sizes are integers.
    /// </summary>
    public void UpdateProgress()
    {
        if (downloader == null)
        {
            // Falls back to a lookup when UpdateInfo has not cached a downloader.
            downloader = DownloadManager.Instance.GetDownloader(weaponInfo.ID);
        }
        if (downloader != null)
        {
            downloadProgressLabel.text = StringUtils.ToSize(downloader.CurrentSize) + "/" + StringUtils.ToSize(downloader.TotalSize);
            downloadProgress.fillAmount = (downloader.CurrentSize * 1f) / downloader.TotalSize;
        }
    }

    private void OnTimer(BgTimer.BgTimerItem item)
    {
        // A timer for any weapon's special sale rebuilds the list around the selected weapon.
        if (item.session.StartsWith("WEAPON_SPECIAL"))
        {
            Reset(weaponInfo);
        }
    }
    /// <summary>
    /// Countdown source for specialTime, set by UpdateInfo for a sale weapon; while it is null,
    /// Update draws no sale countdown.
    /// </summary>
    private BgTimer.BgTimerItem specialItem;
    public void OnSpecialClick(GameObject go, object obj)
    {
        if (obj != null)
        {
            WeaponInfo weaponInfo = (WeaponInfo)obj;
            if (weaponInfo.isSpecialSale)
            {
                // On success the weapon is equipped by the type rule, its sale timer is removed,
                // and the view is redrawn.
                ShooterData.Instance.BuySpecial(weaponInfo, itemInfo =>
                {
                    GameContext.Instance.tutorials_upgrade = true;
                    WeaponInfo curWeapon = ShooterData.Instance.GetWeaponInfo(GameContext.Instance.player_weapon1);
                    if (weaponInfo.type == curWeapon.type)
                    {
                        GameContext.Instance.player_weapon1 = weaponInfo.ID;
                    }
                    else
                    {
                        GameContext.Instance.player_weapon2 = weaponInfo.ID;
                    }
                    BgTimer.BgTimerItem saleItem = BgTimer.Instance.GetItem("WEAPON_SPECIAL" + weaponInfo.ID);
                    // Only the hours component of this remaining time is logged; days are dropped.
                    TimeSpan t1 = saleItem.time - DateTime.UtcNow;
                    WeaponAssembler.Instance.RemoveSpecialSale(saleItem);
                    UpdateInfo();
                    FlurryLogger.Instance.LimitedOffer_Purchase(curWeapon.special_price, t1.Hours, curWeapon.ID);
                }, null);
            }
            // Same delayed 0.2 s redraw as buying, scheduled whether or not the sale purchase has
            // completed.
            SingletonScript<Handler>.Instance.HandleDelay((a) =>
            {
                UpdateInfo();
            }, 0.2f);
        }
    }
}
