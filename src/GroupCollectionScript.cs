/*
 * Builds one list of pooled item objects per collection and tags each item with its collection and
 * position. SetLists runs in Awake and fills the lists from children of POOL/ItemPool, matched by
 * collection name plus a number from 1 to 5. Each item's ItemScript then gets its collection and
 * index. Caught items are passed on to GroupCollectionsScript, and GetCollectionList returns the
 * list for a collection enum value.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DoozyUI;

public class GroupCollectionScript : MonoBehaviour {
    public GroupCollectionsScript GroupCollectionsScript;
    public Transform POOL;
    /// <summary>
    /// Each value except None has a list field of the same name. The names here must match the
    /// object names in ItemPool, because SetLists finds items by these names with a digit appended.
    /// </summary>
    public enum GroupCollections { None, johnted, smallted, costume, star, chef, safari, girl, car, bigted, baby, pajama, royal, duck, bunny, tropical, ocean, sea, puppy, lap, sporty, dog  }

    /// <summary>
    /// These lists may show content in the inspector, but SetLists clears them and fills them again
    /// from the pool at runtime.
    /// </summary>
    [Header("Funland")]
    public List<GameObject> johnted = new List<GameObject>();
    public List<GameObject> smallted = new List<GameObject>();
    public List<GameObject> costume = new List<GameObject>();
    public List<GameObject> star = new List<GameObject>();
    public List<GameObject> chef = new List<GameObject>();
    public List<GameObject> safari = new List<GameObject>();
    public List<GameObject> girl = new List<GameObject>();
    public List<GameObject> car = new List<GameObject>();
    public List<GameObject> bigted = new List<GameObject>();
    public List<GameObject> baby = new List<GameObject>();
    public List<GameObject> pajama = new List<GameObject>();
    public List<GameObject> royal = new List<GameObject>();
    public List<GameObject> duck = new List<GameObject>();
    public List<GameObject> bunny = new List<GameObject>();
    [Header("Seaworld")]
    public List<GameObject> tropical = new List<GameObject>();
    public List<GameObject> ocean = new List<GameObject>();
    public List<GameObject> sea = new List<GameObject>();
    [Header("Pups")]
    public List<GameObject> puppy = new List<GameObject>();
    public List<GameObject> lap = new List<GameObject>();
    public List<GameObject> sporty = new List<GameObject>();
    public List<GameObject> dog = new List<GameObject>();



    /// <summary>
    /// Filling the lists in Awake makes them ready before any Start method in the scene asks for
    /// them.
    /// </summary>
    private void Awake() {
        SetLists();
    }

    void SetLists() {
        // POOL must have a direct child called ItemPool; if it is missing, the Find calls below
        // throw on null.
        Transform ItemPool = POOL.Find("ItemPool");
        // Clearing first replaces any serialized entries instead of adding to them, so each list
        // holds only what is found now.
        johnted.Clear(); smallted.Clear(); costume.Clear(); star.Clear(); chef.Clear(); safari.Clear();
        girl.Clear(); car.Clear(); bigted.Clear(); baby.Clear(); pajama.Clear(); royal.Clear(); duck.Clear(); bunny.Clear();
        tropical.Clear(); ocean.Clear(); sea.Clear();
        puppy.Clear(); lap.Clear(); sporty.Clear(); dog.Clear();
        // Tries the suffixes 1 to 5 for every collection, so at most five items go into each list.
        // A name that is not found is skipped without error.
        for (int i = 1; i < 6; i++) {
            if (ItemPool.Find("johnted" + i)) { johnted.Add(ItemPool.Find("johnted" + i).gameObject); }
            if (ItemPool.Find("smallted" + i)) { smallted.Add(ItemPool.Find("smallted" + i).gameObject); }
            if (ItemPool.Find("costume" + i)) { costume.Add(ItemPool.Find("costume" + i).gameObject); }
            if (ItemPool.Find("star" + i)) { star.Add(ItemPool.Find("star" + i).gameObject); }
            if (ItemPool.Find("chef" + i)) { chef.Add(ItemPool.Find("chef" + i).gameObject); }
            if (ItemPool.Find("safari" + i)) { safari.Add(ItemPool.Find("safari" + i).gameObject); }
            if (ItemPool.Find("girl" + i)) { girl.Add(ItemPool.Find("girl" + i).gameObject); }
            if (ItemPool.Find("car" + i)) { car.Add(ItemPool.Find("car" + i).gameObject); }
            if (ItemPool.Find("bigted" + i)) { bigted.Add(ItemPool.Find("bigted" + i).gameObject); }
            if (ItemPool.Find("baby" + i)) { baby.Add(ItemPool.Find("baby" + i).gameObject); }
            if (ItemPool.Find("pajama" + i)) { pajama.Add(ItemPool.Find("pajama" + i).gameObject); }
            if (ItemPool.Find("royal" + i)) { royal.Add(ItemPool.Find("royal" + i).gameObject); }
            if (ItemPool.Find("duck" + i)) { duck.Add(ItemPool.Find("duck" + i).gameObject); }
            if (ItemPool.Find("bunny" + i)) { bunny.Add(ItemPool.Find("bunny" + i).gameObject); }
            if (ItemPool.Find("tropical" + i)) { tropical.Add(ItemPool.Find("tropical" + i).gameObject); }
            if (ItemPool.Find("ocean" + i)) { ocean.Add(ItemPool.Find("ocean" + i).gameObject); }
            if (ItemPool.Find("sea" + i)) { sea.Add(ItemPool.Find("sea" + i).gameObject); }
            if (ItemPool.Find("puppy" + i)) { puppy.Add(ItemPool.Find("puppy" + i).gameObject); }
            if (ItemPool.Find("lap" + i)) { lap.Add(ItemPool.Find("lap" + i).gameObject); }
            if (ItemPool.Find("sporty" + i)) { sporty.Add(ItemPool.Find("sporty" + i).gameObject); }
            if (ItemPool.Find("dog" + i)) { dog.Add(ItemPool.Find("dog" + i).gameObject); }
        }

        // The index passed is the position in the list, not the name suffix. If duck2 is missing,
        // then duck1 gets 0 and duck3 gets 1.
        for (int i = 0; i < johnted.Count; i++) { johnted[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.johnted, i); }
        for (int i = 0; i < smallted.Count; i++) { smallted[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.smallted, i); }
        for (int i = 0; i < costume.Count; i++) { costume[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.costume, i); }
        for (int i = 0; i < star.Count; i++) { star[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.star, i); }
        for (int i = 0; i < chef.Count; i++) { chef[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.chef, i); }
        for (int i = 0; i < safari.Count; i++) { safari[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.safari, i); }
        for (int i = 0; i < girl.Count; i++) { girl[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.girl, i); }
        for (int i = 0; i < car.Count; i++) { car[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.car, i); }
        for (int i = 0; i < bigted.Count; i++) { bigted[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.bigted, i); }
        for (int i = 0; i < baby.Count; i++) { baby[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.baby, i); }
        for (int i = 0; i < pajama.Count; i++) { pajama[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.pajama, i); }
        for (int i = 0; i < royal.Count; i++) { royal[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.royal, i); }
        for (int i = 0; i < duck.Count; i++) { duck[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.duck, i); }
        for (int i = 0; i < bunny.Count; i++) { bunny[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.bunny, i); }
        for (int i = 0; i < tropical.Count; i++) { tropical[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.tropical, i); }
        for (int i = 0; i < ocean.Count; i++) { ocean[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.ocean, i); }
        for (int i = 0; i < sea.Count; i++) { sea[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.sea, i); }
        for (int i = 0; i < puppy.Count; i++) { puppy[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.puppy, i); }
        for (int i = 0; i < lap.Count; i++) { lap[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.lap, i); }
        for (int i = 0; i < sporty.Count; i++) { sporty[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.sporty, i); }
        for (int i = 0; i < dog.Count; i++) { dog[i].GetComponent<ItemScript>().SetGroupCollection(GroupCollections.dog, i); }
    }

    /// <summary>
    /// Only passes the item on; any collection logic belongs to GroupCollectionsScript.
    /// </summary>
    public void CatchedItem(GameObject item) {
        GroupCollectionsScript.CatchedItem(item);
    }

    /// <summary>
    /// Returns the field list itself, so changes a caller makes show up here too.
    /// </summary>
    public List<GameObject> GetCollectionList(GroupCollections collection) {
        List<GameObject> returnList = new List<GameObject>();

        // None, or any value not matched below, falls through and returns the new empty list made
        // above.
        if (collection == GroupCollections.johnted) { returnList = johnted; }
        else if (collection == GroupCollections.smallted) { returnList = smallted; }
        else if (collection == GroupCollections.costume) { returnList = costume; }
        else if (collection == GroupCollections.star) { returnList = star; }
        else if (collection == GroupCollections.chef) { returnList = chef; }
        else if (collection == GroupCollections.safari) { returnList = safari; }
        else if (collection == GroupCollections.girl) { returnList = girl; }
        else if (collection == GroupCollections.car) { returnList = car; }
        else if (collection == GroupCollections.bigted) { returnList = bigted; }
        else if (collection == GroupCollections.baby) { returnList = baby; }
        else if (collection == GroupCollections.pajama) { returnList = pajama; }
        else if (collection == GroupCollections.royal) { returnList = royal; }
        else if (collection == GroupCollections.duck) { returnList = duck; }
        else if (collection == GroupCollections.bunny) { returnList = bunny; }
        else if (collection == GroupCollections.tropical) { returnList = tropical; }
        else if (collection == GroupCollections.ocean) { returnList = ocean; }
        else if (collection == GroupCollections.sea) { returnList = sea; }
        else if (collection == GroupCollections.puppy) { returnList = puppy; }
        else if (collection == GroupCollections.lap) { returnList = lap; }
        else if (collection == GroupCollections.sporty) { returnList = sporty; }
        else if (collection == GroupCollections.dog) { returnList = dog; }

        // Only a matched collection returns its own list; every other value returns an empty list
        // that belongs to no field.
        return returnList;
    }
}
