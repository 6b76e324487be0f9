/*
 * Lists every Bucks row on a store page and turns a click on a row into an exchange. The row's
 * price is taken from the item with the row's id, the row's count is added to item01, and a
 * floating price label is shown. ResetView binds each row's button to OnClick with the row index
 * as payload.
 */
using Jalrinor.UI;
using Jalrinor.Excel;

public class BucksAdapter : AbsListAdapter<Bucks>
{
    public UILabel title;

    void OnClick(UnityEngine.GameObject go, object obj)
    {
        var index = (int)obj;

        var bucks = GetItem(index);
        var itemInfo = ShooterData.Instance.GetItemInfo(bucks.id);
        // The held count must be strictly greater than the price: holding 50 against a price of 50
        // falls to the else branch, which resets the GoldsAdapter found under _UI.
        if (itemInfo.count > bucks.price)
        {
            ShooterData.Instance.UpdateItemInfo("Buy", bucks.id, -bucks.price, true, true);
            ShooterData.Instance.UpdateItemInfo("Buy", "item01", bucks.count, true, true);

            Jalrinor.Cs.SingletonScript<UIBallon>.Instance.Show_Change(go.transform.position,
                "UI/All0.gold_02",
                "-" + bucks.price,
                new UnityEngine.Vector3(0, 100, 0),
                new UnityEngine.Vector3(0, 0, 0),
                0.75f);
        }
        else
        {
            GameObjectPool.Instance.FindComponent<GoldsAdapter>("_UI").Reset();
        }
    }

    public override void Reset()
    {
        title.text = Localization.Get("Bucks");
        Items = ShooterData.Instance.SelectAll<Bucks>();
        base.Reset();
    }

    public override void ResetView(int index, UnityEngine.GameObject view)
    {
        var item = GetItem(index);
        if (item != null)
        {
            NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "shop_01_item01"), item.icon, true);
            NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "shop_01_money03"), "UI/All0.money_01", true);
            GetViewComponent<UILabel>(view, "shop_01_nub11").text = item.price.ToString();
            GetViewComponent<UILabel>(view, "shop_01_nub12").text = item.count.ToString();
            GetViewComponent<UISprite>(view, "GoldSprite").enabled = true;
            view.transform.Find("shop_01_panelhot01").gameObject.SetActive(false);

            var click = GetViewComponent<NGUIClick>(view, "shop_01_btn10");
            // Listeners are cleared before OnClick is added, and the index stored in obj is what
            // OnClick casts back to an int.
            click.ClearListener();
            click.obj = index;
            click.onClick += OnClick;
        }
    }

    public void ExchangeSuccess()
    {

    }
}
