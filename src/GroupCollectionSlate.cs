/*
 * Lays out the holders of one collection slate and manages the present slot at index 5. Saved
 * counts are read under the slate's object name plus 1 to 5 plus Amount. If every count is at
 * least 1, the present turns available. Pressing it takes one of each item away and reloads the
 * slates.
 */
using UnityEngine;
using UnityEngine.UI;

public class GroupCollectionSlate : MonoBehaviour {
    public GameObject PresentScreen;
    public GAMEMANAGER.ClawMachines BelongsToMachine = GAMEMANAGER.ClawMachines.Menu;
    public float SpaceBetweenX = 10f, SpaceBetweenY = 10f;

    /// <summary>
    /// Child 0 is the template: all other holders are destroyed and five copies are made, leaving
    /// six holders with indices 0 to 5.
    /// </summary>
    public void SetHolders() {
        //Destroy all holders except the first
        for (int i = transform.Find("itemholders").childCount - 1; i > 0; i--) {
            DestroyImmediate(transform.Find("itemholders").GetChild(i).gameObject);
        }
        //New holders
        for (int i = 1; i < 6; i++) { CreateNewHolder(); }
        //Changing properties of new instantiated
        OrderChildren();
    }

    void CreateNewHolder() {
        Instantiate(transform.Find("itemholders").GetChild(0).gameObject, transform.Find("itemholders"));
    }

    public void OrderChildren() {
        float width = GetComponent<RectTransform>().rect.width;
        // Example: width 300 and SpaceBetweenX 10 give 300 / 13 ≈ 23.08. Holders 0 to 2 sit at x
        // 0, 23.08 and 46.15. Holders 3 to 5 repeat those x values at y = -23.08 + 10 ≈ -13.08.
        float columnWidth = width / (3 + SpaceBetweenX);
        for (int i = 0; i < transform.Find("itemholders").childCount; i++) {
            if (i < 3) {
                transform.Find("itemholders").GetChild(i).localPosition = new Vector3(columnWidth * i, 0, 0);
            } else {
                transform.Find("itemholders").GetChild(i).localPosition = new Vector3(columnWidth * (i - 3), -columnWidth + SpaceBetweenY, 0);
            }
            transform.Find("itemholders").GetChild(i).gameObject.name = "holder";
        }
    }

    public void CheckIfPresentAvailable() {
        bool allAvailable = true;
        for (int i = 0; i < 5; i++) {
            if (GetAmountCollected(gameObject.name + (i + 1)) < 1) { allAvailable = false; break; }
        }
        if (allAvailable) {
            SetPresentAvailable(true);
        } else {
            SetPresentAvailable(false);
        }
    }

    void SetPresentAvailable(bool available) {
        transform.GetChild(0).GetChild(5).GetComponent<GroupCollectionItemScript>().SetPresentAvailable(available);
    }

    public void Pressed(int nr) {
        if (nr == 5) { //Present
            PresentScreen.SetActive(true);
            for (int i = 0; i < 5; i++) {
                SetAmountCollected(gameObject.name + (i + 1));
            }
        }
    }

    /// <summary>
    /// Example: a saved 3 becomes 2. Each call also starts a reload, so one present press starts
    /// five reloads.
    /// </summary>
    void SetAmountCollected(string itemname) {
        ES2.Save(GetAmountCollected(itemname) - 1, itemname + "Amount");
        StartCoroutine(transform.parent.GetComponent<GroupCollectionSlates>().LoadCollections());
    }

    int GetAmountCollected(string itemname) {
        if (ES2.Exists(itemname + "Amount")) {
            return ES2.Load<int>(itemname + "Amount");
        } else {
            return 0;
        }
    }
}
