using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The claw machine: fills the holder of the chosen machine with items from the pool, places the
/// selected claw, and collects what falls into the prize chute. The item holders are the children
/// named after the machines.
/// </summary>
public class MachineScript : MonoBehaviour
{
    public ItemPool ItemPool;
    public ClawHolderScript ClawHolderScript;
    public CatchParticleSystem CatchParticleSystem;
    public TutorialScript TutorialScript;

    GAMEMANAGER GAMEMANAGER;
    SoundEffectScript SoundEffectScript;

    void Awake()
    {
        GAMEMANAGER = FindObjectOfType<GAMEMANAGER>();
        SoundEffectScript = GAMEMANAGER.GetComponent<SoundEffectScript>();
    }

    /// <summary>
    /// Also the refill button: the holder is emptied and filled again. Each copy keeps its pool
    /// item's name, since catch counts are keyed by that name.
    /// </summary>
    public void PrepareMachine()
    {
        DisableItemHolders();

        Transform holder = transform.Find(GAMEMANAGER.ClawMachine.ToString());
        holder.gameObject.SetActive(true);

        List<GameObject> items = ItemPool.FunlandItems;
        if (GAMEMANAGER.ClawMachine == GAMEMANAGER.ClawMachines.Seaworld)
        {
            items = ItemPool.SeaworldItems;
        }
        else if (GAMEMANAGER.ClawMachine == GAMEMANAGER.ClawMachines.Pups)
        {
            items = ItemPool.PupsItems;
        }

        for (int i = 0; i < items.Count; i++)
        {
            GameObject item = Instantiate(items[i], holder);
            item.name = items[i].name;
            item.SetActive(true);
        }

        PrepareClaw();

        TutorialScript.CheckIfTutorialShown();
    }

    public void DisableItemHolders()
    {
        for (int i = 1; i < System.Enum.GetValues(typeof(GAMEMANAGER.ClawMachines)).Length; i++)
        {
            Transform holder = transform.Find(((GAMEMANAGER.ClawMachines)i).ToString());
            for (int k = 0; k < holder.childCount; k++)
            {
                Destroy(holder.GetChild(k).gameObject);
            }
            holder.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The claw in the holder goes back to the pool before the selected one takes its place.
    /// </summary>
    public void PrepareClaw()
    {
        if (ClawHolderScript.transform.childCount > 0)
        {
            GAMEMANAGER.ReturnClaw(ClawHolderScript.transform.GetChild(0).gameObject);
        }

        GameObject claw = GAMEMANAGER.GetClaw();
        claw.transform.SetParent(ClawHolderScript.transform);
        claw.transform.localPosition = Vector3.zero;
        claw.SetActive(true);
    }

    /// <summary>
    /// The prize chute: an item that falls in is collected.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {
        ItemScript item = collider.GetComponentInParent<ItemScript>();

        if (item != null)
        {
            SoundEffectScript.PlayAudioClip(SoundEffectScript.AudioClips.CatchItem);
            CatchParticleSystem.StartCatchParticleSystem(1);
            item.CollectThisItem();
        }
    }
}
