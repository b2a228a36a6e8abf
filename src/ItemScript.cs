/*
 * Handles one catchable item: each time it is enabled it grows from 0.1 back to its authored
 * scale, and when caught it reports to the egg screen or the group collection and to statistics.
 * SetBonesJoints rebuilds the child hierarchy into a 2D physics rig. It renames children to "bone"
 * or "collider" and strips or adds FixedJoint2D or HingeJoint2D according to Joint. It then links
 * each joint to its parent's Rigidbody2D and tunes limits and drag. Scene-wide helpers are looked
 * up in Awake, and CollectThisItem depends on them being found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemScript : MonoBehaviour
{
    public enum Collections
    {
        Minibears,
        Funland,
        Seaworld,
        Pups
    }

    public enum FunlandItems    //funland
    {
        BowTeddy,
    }

    public enum JurassicItems   //jurassic world
    {
        RedDino
    }

    public Collections Collection;
    public GroupCollectionScript.GroupCollections GroupCollection;
    public int GroupNumber;
    SoundEffectScript SoundEffectScript;

    public bool Special;

    EggWinScript EggWinScript;
    StatisticsScript StatisticsScript;
    public bool Exception = false;
    /// <summary>
    /// Lets CollectThisItem count only one catch per item. It is reset to true every time the
    /// object is enabled.
    /// </summary>
    bool AllowToCollect = true;
    public float BoneFlexability = 5;

    //group collection
    GroupCollectionScript GroupCollectionScript;
    public enum Joints
    {
        HingeJoints,
        FixedJoints
    }
    public Joints Joint = Joints.HingeJoints;

    Vector3 exposition;
    Coroutine MoveCheckRoutine;
    SettingsScript SettingsScript;

    void Awake()
    {
        GroupCollectionScript = FindObjectOfType<GroupCollectionScript>();

        EggWinScript = FindObjectOfType<EggWinScript>();

        StatisticsScript = FindObjectOfType<StatisticsScript>();

        SettingsScript = FindObjectOfType<SettingsScript>();
    }

    void Start()
    {
        // Every item except one named Egg must have a group assigned. A missing group is only
        // logged, not corrected.
        if (GroupCollection == GroupCollectionScript.GroupCollections.None && gameObject.name != "Egg")
        {
            Debug.LogError("Itemgroup not selected. " + gameObject.name);
        }
    }

    private void OnEnable()
    {
        AllowToCollect = true;

        StartCoroutine(SpawningItem());
    }

    IEnumerator SpawningItem()
    {
        Vector3 SizeToGo = transform.localScale;
        transform.localScale = new Vector3(.1F, .1F, .1F);

        while (true)
        {
            // MoveTowards limits the change to a vector length of 1 per physics step. For a target
            // of (1,1,1), the first step moves from 0.1 to about 0.677 per axis, and the second
            // step reaches the target exactly, which ends the loop.
            transform.localScale = Vector3.MoveTowards(transform.localScale, SizeToGo, .1F / .1F);

            if (transform.localScale == SizeToGo)
            {
                break;
            }

            yield return new WaitForFixedUpdate();
        }
    }

    public void SetGroupCollection(GroupCollectionScript.GroupCollections group, int number)
    {
        // Collection is derived from the parent's name by matching it against each enum name. For
        // example, a parent named "Seaworld" gives Collections.Seaworld. If no name matches,
        // Collection keeps its previous value.
        for (int i = 0; i < System.Enum.GetValues(typeof(Collections)).Length; i++)
        {
            if (((Collections)i).ToString() == transform.parent.name)
            {
                Collection = (Collections)i;
                break;
            }
        }

        GroupCollection = group;

        GroupNumber = number;
    }

    public void CollectThisItem()
    {
        if (AllowToCollect)
        {
            AllowToCollect = false;

            if (SettingsScript.VibrationOn)
            {
                SettingsScript.Vibrate(1);
            }
                

            // The item named Egg opens the egg screen and destroys itself. Every other item is
            // handed to the group collection. In both cases, a non-special item is still counted
            // in statistics.
            if (gameObject.name == "Egg")
            {
                EggWinScript.OpenEggScreen(true);
                Destroy(gameObject);
            }
            else
            {
                GroupCollectionScript.CatchedItem(gameObject);
            }

            if (!Special)
                StatisticsScript.AddAmountOfCatches(gameObject.name, Collection);
        }
    }
    public void SetItemType()
    {
    }

    public void SetBonesJoints()
    {
        // Items flagged Exception keep their hierarchy and physics untouched.
        if (Exception == false)
        {
            // GetComponentsInChildren includes this object's own Transform, so the root is visited
            // too. The gameObject checks below keep the root from being renamed or moved to
            // another layer.
            Transform[] objects = GetComponentsInChildren<Transform>();

            for (int i = 0; i < objects.Length; i++)
            {
                //bones in structuur krijgen
                if (objects[i].gameObject.name != "ItemCollider")
                {
                    if (objects[i].gameObject != gameObject)
                        objects[i].gameObject.layer = 8;

                    // Objects with an Anima2D Bone2D become "bone". All others except the root and
                    // objects named "wheel" become "collider". These names drive every later
                    // branch.
                    if (objects[i].GetComponent<Anima2D.Bone2D>())
                    {
                        objects[i].gameObject.name = "bone";
                    }
                    else if (objects[i].gameObject != gameObject && objects[i].gameObject.name != "wheel")
                    {
                        objects[i].gameObject.name = "collider";
                    }


                    // Fixed mode strips every hinge. Hinge mode strips fixed joints except on
                    // direct children of the root.
                    if (Joint == Joints.FixedJoints)
                    {
                        DestroyImmediate(objects[i].gameObject.GetComponent<HingeJoint2D>());
                    }
                    else if (objects[i].parent.gameObject != gameObject)
                    {
                        DestroyImmediate(objects[i].gameObject.GetComponent<FixedJoint2D>());
                    }


                    // The root and colliders lose both kinds of joint. Colliders also lose their
                    // Rigidbody2D, so their shapes attach to a parent body instead of simulating
                    // on their own.
                    if (objects[i].gameObject == gameObject || (objects[i].gameObject.name == "collider" ))
                    {
                        DestroyImmediate(objects[i].gameObject.GetComponent<FixedJoint2D>());
                        DestroyImmediate(objects[i].gameObject.GetComponent<HingeJoint2D>());

                        if (objects[i].gameObject.name == "collider")
                        {
                            DestroyImmediate(objects[i].gameObject.GetComponent<Rigidbody2D>());
                        }
                    }
                    else if (Joint == Joints.FixedJoints && !objects[i].gameObject.GetComponent<FixedJoint2D>() && objects[i].gameObject.name == "bone")
                    {
                        // A bone that lacks the chosen joint gets one here. In hinge mode, bones
                        // whose parent is the root are skipped, and any hinge they already had is
                        // removed just below.
                        objects[i].gameObject.AddComponent<FixedJoint2D>();
                    }
                    else if (Joint == Joints.HingeJoints && !objects[i].gameObject.GetComponent<HingeJoint2D>() && objects[i].gameObject.name == "bone" && objects[i].parent.gameObject != gameObject)
                    {
                        objects[i].gameObject.AddComponent<HingeJoint2D>();
                    }



                    if (objects[i].parent.gameObject == gameObject)
                    {
                        DestroyImmediate(objects[i].gameObject.GetComponent<HingeJoint2D>());
                    }
                }
                else
                {
                    objects[i].gameObject.layer = 9;

                    // An ItemCollider survives only when its grandparent or great-grandparent is
                    // named ItemPool. Anywhere else it is destroyed.
                    if (objects[i].parent.parent.gameObject.name != "ItemPool" && objects[i].parent.parent.parent.gameObject.name != "ItemPool")
                    {
                        DestroyImmediate(objects[i].gameObject);
                    }
                }
            }


            if (Joint == Joints.FixedJoints)
            {
                FixedJoint2D[] joints = GetComponentsInChildren<FixedJoint2D>();

                for (int i = 0; i < joints.Length; i++)
                {
                    // Each joint connects to the Rigidbody2D on its direct parent, which forms a
                    // chain up the bone tree.
                    joints[i].connectedBody = joints[i].transform.parent.GetComponent<Rigidbody2D>();

                    joints[i].autoConfigureConnectedAnchor = true;
                    joints[i].autoConfigureConnectedAnchor = false;

                    joints[i].dampingRatio = 1;
                    // A frequency of 0 makes a FixedJoint2D fully stiff.
                    joints[i].frequency = 0;
                }
            }
            else
            {
                HingeJoint2D[] joints = GetComponentsInChildren<HingeJoint2D>();

                for (int i = 0; i < joints.Length; i++)
                {
                    joints[i].connectedBody = joints[i].transform.parent.GetComponent<Rigidbody2D>();

                    joints[i].autoConfigureConnectedAnchor = true;
                    joints[i].autoConfigureConnectedAnchor = false;

                    joints[i].useLimits = true;
                    JointAngleLimits2D limits = new JointAngleLimits2D();
                    // Each hinge may swing BoneFlexability degrees either way. The default of 5
                    // gives a range of -5 to 5.
                    limits.min = -BoneFlexability;
                    limits.max = BoneFlexability;
                    joints[i].limits = limits;
                }
            }

            Rigidbody2D[] bodies = GetComponentsInChildren<Rigidbody2D>();

            for (int i = 0; i < bodies.Length; i++)
            {
                // Every child body gets an angular drag of 100 to damp spinning. The root body
                // keeps its own value.
                if (bodies[i].gameObject != gameObject)
                    bodies[i].angularDrag = 100;
            }
        }
    }

    public void SetPhysicsMaterial(PhysicsMaterial2D physicsMaterial2D)
    {
        // The material is applied to box, circle and capsule colliders and to rigidbodies on this
        // item and its children. Any object tagged Item is skipped.
        BoxCollider2D[] boxCollider2D = GetComponentsInChildren<BoxCollider2D>();
        for (int i = 0; i < boxCollider2D.Length; i++)
        {
            if(boxCollider2D[i].gameObject.tag != "Item")
            boxCollider2D[i].sharedMaterial = physicsMaterial2D;
        }

        CircleCollider2D[] circleCollider2D = GetComponentsInChildren<CircleCollider2D>();
        for (int i = 0; i < circleCollider2D.Length; i++)
        {
            if (circleCollider2D[i].gameObject.tag != "Item")
                circleCollider2D[i].sharedMaterial = physicsMaterial2D;
        }

        CapsuleCollider2D[] capsuleCollider2D = GetComponentsInChildren<CapsuleCollider2D>();
        for (int i = 0; i < capsuleCollider2D.Length; i++)
        {
            if (capsuleCollider2D[i].gameObject.tag != "Item")
                capsuleCollider2D[i].sharedMaterial = physicsMaterial2D;
        }

        Rigidbody2D[] rigidbody2Ds = GetComponentsInChildren<Rigidbody2D>();
        for (int i = 0; i < rigidbody2Ds.Length; i++)
        {
            if (rigidbody2Ds[i].gameObject.tag != "Item")
            {
                rigidbody2Ds[i].sharedMaterial = physicsMaterial2D;
                // Bodies that are not tagged Item also get a fixed mass of 2 and a gravity scale
                // of 1.
                rigidbody2Ds[i].mass = 2f;
                rigidbody2Ds[i].gravityScale = 1f;
            }
        }
    }
}
