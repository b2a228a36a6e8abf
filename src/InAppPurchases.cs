/*
 * Rebuilds this object's children so there is one copy of the first child for each
 * InAppPurchaseScript.InAppPurchases value, and tells each copy its value. OrderInAppPurchases
 * then lays the children out in a single row along local X.
 */
using UnityEngine;

public class InAppPurchases : MonoBehaviour
{
    public float StartDistance = 10;
    public float DistanceBetweenX = 10;
    public float DistanceBetweenY = 10;

    public void SetInAppPurchases()
    {
        // Destroys every child except index 0, which serves as the template. Counting down keeps
        // the indices still to be visited from shifting.
        for (int i = transform.childCount - 1; i > 0; i--)
        {
            DestroyImmediate(transform.GetChild(i).gameObject);
        }

        //add coppy
        for (int i = 0; i < System.Enum.GetValues(typeof(InAppPurchaseScript.InAppPurchases)).Length; i++)
        {
            GameObject go = transform.GetChild(0).gameObject;

            if (i != 0)
            {
                go = Instantiate(transform.GetChild(0).gameObject, transform);
            }

            go.GetComponent<InAppPurchaseScript>().InAppPurchase = (InAppPurchaseScript.InAppPurchases)i;
            go.GetComponent<InAppPurchaseScript>().SetInAppPurchase();
        }
    }

    public void OrderInAppPurchases()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).localPosition = new Vector3(StartDistance + (DistanceBetweenX * i), 0, 0);
        }
    }
}
