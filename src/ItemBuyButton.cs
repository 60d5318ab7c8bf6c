/*
 * Shows one shop item (a paint, tyre or side rail) as a locked or unlocked button and handles
 * buying, unlocking and applying it. LoadData stores the item's data entry and draws the matching
 * look. A click on an unlocked item applies it at once by posting a notification. A click on a
 * locked item opens a dialog, and the dialog later reaches BuyYes, SuccessUnlockItem or GoShop by
 * the names passed to it, since nothing here calls them directly. Buying takes coins from the
 * shared user data before the item is unlocked.
 */
using UnityEngine;
using GameDataEditor;
using ZallalinCode;
using UnityEngine.UI;

public class ItemBuyButton : MonoBehaviour {

    public Image paintColor;
    public Image button;
    public Image carlock;
    public Text needmoney;
    public GDEItemData data;
    /// <summary>
    /// Selects the dialog text, the notification name and which icon drawing is used; each branch
    /// below checks it.
    /// </summary>
    public ItemType type;
    /// <summary>
    /// When true, a locked item offers the ad unlock dialog, which also shows the price, instead of
    /// the plain purchase prompt.
    /// </summary>
    public bool watchAdOption = true;
    public enum ItemType
    {
        wheel,
        paint,
        board
    }
    void Start() {
    }

    /// <summary>
    /// Must run before any click, because every other method reads data.
    /// </summary>
    public void LoadData(GDEItemData ndata)
    {
        data = ndata;
        if (data.isunlcok)
        {
            SetUnLock();
        }
        else
        {
            SetLock();
        }
    }
    public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");
        if (data.isunlcok)
        {
            ChangeData();
        }
        else
        {
            if (watchAdOption)
            {
                ShowUnlockDialog();
            }
            else
            {
                // Each prompt passes this object and the name "BuyYes" so the dialog can reach the
                // purchase step.
                if(type==ItemType.paint)InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna buy this paint?", "BuyYes");
                if (type == ItemType.wheel) InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna buy this tyre?", "BuyYes");
                if (type == ItemType.board) InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna buy this side rails?", "BuyYes");
            }
        }
    }

    void ShowUnlockDialog()
    {
        // The two trailing names are the purchase callback and the callback for unlocking after
        // the ad.
        if (type == ItemType.paint) WatchAdToUnlockItem.AddInfo(this.gameObject, "Do you wanna unlock this paint?", data.money.ToString(), "BuyYes", "SuccessUnlockItem");
        if (type == ItemType.wheel) WatchAdToUnlockItem.AddInfo(this.gameObject, "Do you wanna unlock this tyre?", data.money.ToString(), "BuyYes", "SuccessUnlockItem");
        if (type == ItemType.board) WatchAdToUnlockItem.AddInfo(this.gameObject, "Do you wanna unlock this side rails?", data.money.ToString(), "BuyYes", "SuccessUnlockItem");
    }
    void ChangeData()
    {
        if (type == ItemType.paint) NotificationCenter.DefaultCenter.PostNotification(this, "ChangeColor");
        if (type == ItemType.wheel) NotificationCenter.DefaultCenter.PostNotification(this, "ChangeWheel");
        if (type == ItemType.board) NotificationCenter.DefaultCenter.PostNotification(this, "ChangeBoard");
    }

    void BuyYes()
    {
        // Example: with 300 coins and a price of 250, the balance drops to 50 and the item
        // unlocks; with a price of 400 nothing is deducted and the cash prompt opens.
        if (Main.Sington().GetUserData().money >= data.money)
        {
            Main.Sington().GetUserData().money -= data.money;
            SuccessUnlockItem();
        }
        else
        {
            // With the ad option on, the unlock dialog also opens here, alongside the shop prompt.
            if (watchAdOption)
            {
                ShowUnlockDialog();
            }
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop");
        }
    }

    public void SuccessUnlockItem()
    {
        // The flag is set on the shared data entry, so lists rebuilt later show the item unlocked;
        // "FreashPage" is posted for any page that listens.
        data.isunlcok = true;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
        SetUnLock();
        // Applies the item straight after the purchase.
        ChangeData();
        MasterAudio.PlaySound("Buy");
    }

    void GoShop()
    {
        ChangeScene.StartChange("Shop", 2f);
    }
    void SetLock()
    {
        // Multiplying a Color by 0.5 also halves alpha, so alpha is set back to 1: (1, 0.2, 0.4,
        // 1) becomes (0.5, 0.1, 0.2, 1).
        Color c = data.paintcolor*0.5f;
        if(type==ItemType.paint)
        {
            c.a = 1;
            paintColor.color = c;
        }
        if (type == ItemType.wheel)
        {
            c = Color.white * 0.5f;
            c.a = 1;

            // The tyre icon is loaded from Resources by the item's icon name under "Icon/".
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
            paintColor.SetNativeSize();
        }
        if (type == ItemType.board)
        {
            c = Color.white * 0.5f;
            c.a = 1;
            paintColor.SetNativeSize();
        }
        c = Color.white * 0.5f;
        c.a = 1; 
        carlock.gameObject.SetActive(true);
        // The price is shown only while the item is locked.
        needmoney.text = "" + data.money;
    }

    void SetUnLock()
    {
        paintColor.color = data.paintcolor;
        if (type == ItemType.wheel)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
            paintColor.SetNativeSize();
            // White leaves the sprite untinted, replacing the paint color set above.
            paintColor.color = Color.white;
        }
        if (type == ItemType.board)
        {
            // Side rails show a fixed "Installed" sprite once unlocked, not their own icon.
            paintColor.sprite = Resources.Load<Sprite>("Icon/Installed");
            paintColor.SetNativeSize();
            paintColor.color = Color.white;
        }
        carlock.gameObject.SetActive(false);
    }
}
