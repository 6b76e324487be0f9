/*
 * Fills the gold shop list from the Golds table and handles purchases. A click on a row turns the
 * row index into a product ID and asks the SDK to pay for it. When the SDK reports a successful
 * payment, the product identifier is turned back into an index, and the Golds row at that index
 * adds its count to "item02". Purchases therefore rely on the row order of SelectAll<Golds>()
 * matching the order of the ID table in IndexToId and StringToIndex.
 */
using UnityEngine;

using Jalrinor.Excel;
using Jalrinor.UI;

public class GoldsAdapter : AbsListAdapter<Golds>
{
    public UILabel title;

    public GoldsAdapter()
    {
    }
    private void Awake()
    {
        // OnPaySuccess is a static event, so the handler is removed in OnDestroy; otherwise the
        // event would keep calling a destroyed adapter.
        SDKUnityCallbackListener.OnPaySuccess += this.PayOnSuccess;
    }

    private void OnDestroy()
    {
        SDKUnityCallbackListener.OnPaySuccess -= this.PayOnSuccess;
    }

    private void PayOnSuccess(string ID)
    {
        string m_Id = CytarenSdk.GetProductIdentifier(ID);

        // Identifiers not in the table give -1, and the payment is then ignored without granting
        // anything.
        int i = this.StringToIndex(m_Id);
        if (i < 0)
        {
            return;
        }
        // The row is looked up again on each payment rather than taken from Items, so it is the
        // same table row only while the order is unchanged.
        Golds golds = ShooterData.Instance.SelectAll<Golds>()[i];
        
        // Adds golds.count to the "item02" entry; for example, a row with count 500 adds 500.
        ShooterData.Instance.UpdateItemInfo("Buy", "item02", golds.count, true, true);
    }

    private void OnClick(GameObject go, object obj)
    {
        int index = (int)obj;
        // Indices 0 to 5 map to the six product IDs; any other index gives an empty string, which
        // is still passed to PayFor.
        string m_ID = IndexToId(index);
        
        CytarenSdk.Instance.PayFor(m_ID);
    }
    private string IndexToId(int m)
    {
        switch(m)
        {
            case 0:
                return "com.cytaren.mithril1";
            case 1:
                return "com.cytaren.mithril2";
            case 2:
                return "com.cytaren.mithril3";
            case 3:
                return "com.cytaren.mithril4";
            case 4:
                return "com.cytaren.mithril5";
            case 5:
                return "com.cytaren.mithril6";
        }
        return string.Empty;
    }

    /// <summary>
    /// Exact, case-sensitive match against the same six IDs as IndexToId, in the same order, so the
    /// two methods invert each other.
    /// </summary>
    private int StringToIndex(string ID)
    {
        if (ID.Equals("com.cytaren.mithril1")) return 0;
        if (ID.Equals("com.cytaren.mithril2")) return 1;
        if (ID.Equals("com.cytaren.mithril3")) return 2;
        if (ID.Equals("com.cytaren.mithril4")) return 3;
        if (ID.Equals("com.cytaren.mithril5")) return 4;
        if (ID.Equals("com.cytaren.mithril6")) return 5;
            return -1;
    }

    public override void Reset()
    {
        title.text = Localization.Get("Golds");
        // Items is loaded from the table on each Reset before the base reset runs.
        Items = ShooterData.Instance.SelectAll<Golds>();
        
        base.Reset();
    }

    public override void ResetView(int index, GameObject view)
    {
        Golds item = GetItem(index);

        if (item != null)
        {
            // 黄金图标
            NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "shop_01_item01"), item.icon, true);
            // 钱币图标
            NGUIRes.SetIcon(GetViewComponent<UISprite>(view, "shop_01_money03"), "UI/All0.gold_01", true);
            // 钱币金额
            GetViewComponent<UILabel>(view, "shop_01_nub11").text = priceTostring(item.price_dollars) + " INR";
            // 黄金数量
            GetViewComponent<UILabel>(view, "shop_01_nub12").text = item.count.ToString();
            // 隐藏收到SDK标识
            GetViewComponent<UISprite>(view, "GoldSprite").enabled = false;
            // 点击
            NGUIClick nguiClick = GetViewComponent<NGUIClick>(view, "shop_01_btn10");
            // Row views can be reused, so old listeners are cleared first; without this, one click
            // would fire OnClick once for every earlier binding.
            nguiClick.ClearListener();
            // The boxed index is what OnClick unboxes to pick the product.
            nguiClick.obj = index;
            nguiClick.onClick += OnClick;
        }
    }
    
    /// <summary>
    /// Maps the six listed price strings from the table to the text shown before " INR"; any other
    /// value gives an empty string, so the label shows only " INR".
    /// </summary>
    string priceTostring(string price)
    {
        if (price.Equals("1.99"))
        {
            return "3";
        }
        if (price.Equals("4.99"))
        {
            return "5";
        }
        if (price.Equals("9.99"))
        {
            return "10";
        }
        if (price.Equals("19.99"))
        {
            return "20";
        }
        if (price.Equals("49.99"))
        {
            return "30";
        }
        if (price.Equals("99.99"))
        {
            return "49";
        }
        return string.Empty;
    }
}
