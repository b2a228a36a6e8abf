/*
 * Sets up one buy-menu entry for the heart pack chosen by its InAppPurchase enum value and
 * forwards taps on it to the store. SetInAppPurchase runs on Start and picks the heart count,
 * displayed price and price sprite for the option. It then writes the price and heart texts and
 * shows the hearts icon that matches this object's sibling index. Buy sends the enum value as an
 * index to InAppPurchase.Purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppPurchaseScript : MonoBehaviour
{
    /// <summary>
    /// Order matters: Buy casts this value to int, and Purchase reads 0 to 4 as PRODUCT_1 to
    /// PRODUCT_5.
    /// </summary>
    public enum InAppPurchases
    {
        Option1,
        Option2,
        Option3,
        Option4,
        Option5
    }

    public InAppPurchases InAppPurchase;

    int amountofhearts;

    /// <summary>
    /// The displayed price is fixed per option in SetInAppPurchase and is not read from the store.
    /// </summary>
    float BasicPrice = 1000;

    string Description;
    string Icon;
    string Extra = string.Empty;

    void Start()
    {
        SetInAppPurchase();
    }

    public void SetInAppPurchase()
    {
        // Child 0 is the visible layout; child 1 is hidden.
        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(false);
        Image icon = transform.GetChild(0).Find("hearts").GetComponent<Image>();

        string pricefilename = null;

        if (InAppPurchase == InAppPurchases.Option5)
        {
            amountofhearts = 25000;

            BasicPrice = 99.99f;

            Icon = "Icons/900_coins";

            Extra = "+500 FREE SLIME";

            pricefilename = "price5";
        }
        else if (InAppPurchase == InAppPurchases.Option4)
        {
            amountofhearts = 10000;

            BasicPrice = 45.99f;

            Icon = "Icons/500_coins";

            pricefilename = "price4";
        }
        else if (InAppPurchase == InAppPurchases.Option3)
        {
            amountofhearts = 4000;

            BasicPrice = 21.99f;

            Icon = "Icons/150_coins";

            pricefilename = "price3";
        }
        else if (InAppPurchase == InAppPurchases.Option2)
        {
            amountofhearts = 550;

            BasicPrice = 3.99f;

            Icon = "Icons/60_coins";

            pricefilename = "price2";
        }
        else if (InAppPurchase == InAppPurchases.Option1)
        {
            amountofhearts = 125;

            BasicPrice = 0.99f;

            Icon = "Icons/coins";

            pricefilename = "price1";
        }

        // For example, Option2 loads "SPRITES/buymenu/price2" into the "hearts" image.
        icon.sprite = Resources.Load<Sprite>("SPRITES/buymenu/" + pricefilename);

        SetText();

        //set correct hearts icon
        Transform icons = transform.GetChild(0).Find("hearts");

        for (int i = 0; i < icons.childCount; i++)
        {
            icons.GetChild(i).gameObject.SetActive(false);
        }

        // The "hearts" object needs more children than this entry's sibling index.
        icons.GetChild(transform.GetSiblingIndex()).gameObject.SetActive(true);
    }

    void SetText()
    {
        // "n2" gives two decimals, so 3.99 shows as "$ 3.99".
        transform.GetChild(0).Find("price").GetChild(0).GetComponent<Text>().text = "$ " + BasicPrice.ToString("n2");

        transform.GetChild(0).Find("heartamount").GetChild(0).GetComponent<Text>().text = amountofhearts.ToString() + "\nhearts";

        Button b = GetComponent<Button>();
        // Only listeners added at runtime are cleared; listeners set in the Inspector stay.
        b.onClick.RemoveAllListeners();
    }

    public void Buy()
    {
        // The store object is searched for on every tap.
        FindObjectOfType<InAppPurchase>().Purchase((int)InAppPurchase);
    }
}
