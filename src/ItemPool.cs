/*
 * Manages the pooled item children under this object. It sorts them into per-collection lists by
 * each ItemScript's Collection and runs each item's bone and joint setup. It can also toggle all
 * items on or off together and push one shared physics material onto every item.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemPool : MonoBehaviour
{
    public PhysicsMaterial2D PhysicsMaterial2D;

    public List<GameObject> FunlandItems;
    public List<GameObject> SeaworldItems;
    public List<GameObject> PupsItems;

    public void SetItemLists()
    {
        // The lists are cleared first so repeated calls add no duplicates. Children whose
        // Collection is Minibears go into no list.
        FunlandItems.Clear();
        SeaworldItems.Clear();
        PupsItems.Clear();

        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).GetComponent<ItemScript>().Collection == ItemScript.Collections.Funland)
            {
                FunlandItems.Add(transform.GetChild(i).gameObject);
            }
            else if (transform.GetChild(i).GetComponent<ItemScript>().Collection == ItemScript.Collections.Seaworld)
            {
                SeaworldItems.Add(transform.GetChild(i).gameObject);
            }
            else if (transform.GetChild(i).GetComponent<ItemScript>().Collection == ItemScript.Collections.Pups)
            {
                PupsItems.Add(transform.GetChild(i).gameObject);
            }
        }
    }

    public void SetBonesItems()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // Each child is activated before its setup calls and deactivated afterwards, so every
            // item ends up inactive whatever its earlier state.
            transform.GetChild(i).gameObject.SetActive(true);

            transform.GetChild(i).GetComponent<ItemScript>().SetBonesJoints();

            transform.GetChild(i).GetComponent<ItemScript>().SetItemType();

            transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public void SetItemsActive()
    {
        // All children are set to the opposite of child 0's own active flag, so a mixed set ends
        // up uniform.
        bool active = !transform.GetChild(0).gameObject.activeSelf;

        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(active);
        }
    }

    public void SetPhysicsMaterialItems()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).GetComponent<ItemScript>().SetPhysicsMaterial(PhysicsMaterial2D);
        }
    }
}
