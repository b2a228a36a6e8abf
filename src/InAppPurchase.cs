/*
 * Connects the game to Unity IAP. On Start it registers five consumable heart packs and one
 * non-consumable ad-removal product, then initializes the store, retrying every 10 real seconds
 * after a failure. Once OnInitialized has stored the controller and extensions, Purchase and
 * BuyAdFreeGame can start purchases; while the controller is still null they restart
 * initialization instead. Completed purchases arrive in ProcessPurchase. Ad removal disables ads
 * and closes the buy menu, and any other product is turned into a heart count and credited through
 * CreditScript.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppPurchase : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set only by OnInitialized. A null value means the store is not ready yet.
    /// </summary>
    public IStoreController controller;
    private IExtensionProvider extensions;

    GAMEMANAGER GAMEMANAGER;
    CreditScript CreditScript;
    AdvertisementScript AdvertisementScript;

    private static System.Action <bool> ii = null;

    //in app products
    private string PRODUCT_1 = "clawking_heart125";
    private string PRODUCT_2 = "clawking_heart550";
    private string PRODUCT_3 = "clawking_heart4000";
    private string PRODUCT_4 = "clawking_heart10000";
    private string PRODUCT_5 = "clawking_heart25000";
    public string PRODUCT_REMOVEADS = "clawking_removeads";

    void Awake()
    {
        // Looked up in Awake so the references already exist before any store callback uses them;
        // each one stays null if that component is not in the scene.
        GAMEMANAGER = FindObjectOfType<GAMEMANAGER>();
        CreditScript = FindObjectOfType<CreditScript>();
        AdvertisementScript = FindObjectOfType<AdvertisementScript>();
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }

    void Start()
    {
        Initialize();
    }

    void Initialize()
    {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Each product uses one identical ID string for both store entries listed.
        foreach (string product in new string[] { PRODUCT_1, PRODUCT_2, PRODUCT_3, PRODUCT_4, PRODUCT_5 })
        {
            builder.AddProduct(product, ProductType.Consumable, new IDs
            {
                { product, "GooglePlay" },
                { product, "MacAppStore" }
            });
        }

        builder.AddProduct(PRODUCT_REMOVEADS, ProductType.NonConsumable, new IDs
        {
            { PRODUCT_REMOVEADS, "GooglePlay" },
            { PRODUCT_REMOVEADS, "MacAppStore" }
        });

        // Returns at once; the result comes later through OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    //purchase
    public void Purchase(int i)
    {
        if (controller != null)
        {
            string purchaseProduct = string.Empty;

            // Indices 0 to 4 map to PRODUCT_1 through PRODUCT_5, the same order as
            // InAppPurchaseScript's Option1 to Option5 cast to int.
            if (i == 0)
                purchaseProduct = PRODUCT_1;
            else if (i == 1)
                purchaseProduct = PRODUCT_2;
            else if (i == 2)
                purchaseProduct = PRODUCT_3;
            else if (i == 3)
                purchaseProduct = PRODUCT_4;
            else if (i == 4)
                purchaseProduct = PRODUCT_5;

            Product p = controller.products.WithID(purchaseProduct);
            print(p);

            // Does nothing when the product is not found or the store reports it cannot be bought.
            if (p != null && p.availableToPurchase)
            {
                controller.InitiatePurchase(p);
            }
        }
        else
        {
            print("Controller == NULL");
            Initialize();
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        print("InitializeFailed");
        print(error);

        // Each failure schedules a new attempt, so retries go on for as long as initialization
        // keeps failing.
        StartCoroutine(InitializeAgain());
    }

    IEnumerator InitializeAgain()
    {
        // Realtime waiting ignores Time.timeScale, so the retry still happens while the game is
        // paused.
        yield return new WaitForSecondsRealtime(10);
        

        Initialize();
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        if (e.purchasedProduct.definition.id == PRODUCT_REMOVEADS)
        {
            AdvertisementScript.DisableAds();
            GAMEMANAGER.OpenBuyMenu(false);
        }
        else
        {
            // For example, "clawking_heart550" maps to 550 hearts and is passed to
            // CreditScript.ReceiveHearts.
            HeartsReceived(GetAmountOfHearts(e.purchasedProduct.definition.id));
        }

        // Complete tells Unity IAP the purchase is finished, so rewards must be granted above,
        // before this returns.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        
    }

    int GetAmountOfHearts(string product)
    {
        int amountOfHearts = 0;

        // Any ID not listed here yields 0 hearts.
        if (product == PRODUCT_1)
            amountOfHearts = 125;
        else if (product == PRODUCT_2)
            amountOfHearts = 550;
        else if (product == PRODUCT_3)
            amountOfHearts = 4000;
        else if (product == PRODUCT_4)
            amountOfHearts = 10000;
        else if (product == PRODUCT_5)
            amountOfHearts = 25000;

        return amountOfHearts;
    }

    public void HeartsReceived(int amount)
    {
        CreditScript.ReceiveHearts(amount);
    }

    public void BuyAdFreeGame()
    {
        if (controller != null)
        {
            // When the "ShowAds" key exists and loads false, the method returns without starting a
            // purchase.
            if (ES2.Exists("ShowAds"))
            {
                if (ES2.Load<bool>("ShowAds") == false)
                    return;
            }

            Product p = controller.products.WithID(PRODUCT_REMOVEADS);
            print(p);

            if (p != null && p.availableToPurchase)
            {
                controller.InitiatePurchase(p);
            }
        }
        else
        {
            print("Controller == NULL");
            Initialize();
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            // Restored transactions are delivered again through ProcessPurchase, which re-applies
            // ad removal.
            var apple = extensions.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    private bool IsInitialized()
    {
        // Both values come from OnInitialized, so this is true only after a successful
        // initialization.
        return controller != null && extensions != null;
    }
}
