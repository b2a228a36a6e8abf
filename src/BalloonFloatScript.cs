using UnityEngine;

public class BalloonFloatScript : MonoBehaviour
{
    // Our reference to where the balloon is relative to its parent
    private Vector3 StartLocalPosition;
    // The precise position the balloon is at from the start
    private Vector3 StartPosition;

    // Is it currently going up or not
    public bool GoingUp = true;
    // Set the speed, how fast it goes up and down
    public float Speed = 0.1f;
    // The distance from the start position it can go up/down
    public float FloatDistance = 1f;
    // Values 1 or higher. This slows it down, but only when it's far away from the starting position
    public float SlowDownMp = 1f;

    void Awake()
    {
        // Captured once in Awake, so every later enable returns the balloon to its original place
        // under its parent.
        StartLocalPosition = transform.localPosition;
    }

    void OnEnable()
    {
        // The delay lets the parent settle before the world-space anchor is captured. Until SetPos
        // runs, FixedUpdate moves relative to the previous anchor, or to the world origin on the
        // first enable.
        Invoke("SetPos", 0.05f);
    }

    void SetPos()
    {
        transform.localPosition = StartLocalPosition;
        // Movement works in world space around this anchor, so a parent that moves after this
        // point is not followed.
        StartPosition = transform.position;
    }

    // Every physics update, do our code
    void FixedUpdate()
    {
        // The speed that it moves is dependent on how much it's moved and the Speed variable. This creates the slowdown
        float UsableSpeed = Speed / (SlowDownMp + (((Vector2.Distance(StartPosition, transform.position) + 1f) * (Vector2.Distance(StartPosition, transform.position) + 1f))) * (Vector2.Distance(StartPosition, transform.position) + 1f));

        if (GoingUp)
        {
            Vector3 DestiniationPos = StartPosition + new Vector3(0, FloatDistance, 0);
            // MoveTowards never overshoots and lands exactly on the target when the step covers
            // the remaining distance, so the equality below is reached.
            transform.position = Vector3.MoveTowards(transform.position, DestiniationPos, UsableSpeed);

            // Once we've reached the destination, turn around
            if (transform.position == DestiniationPos)
            {
                GoingUp = false;
            }
        }
        else
        {
            Vector3 DestiniationPos = StartPosition - new Vector3(0, FloatDistance, 0);
            transform.position = Vector3.MoveTowards(transform.position, DestiniationPos, UsableSpeed);

            // Once we've reached the destination, turn around
            if (transform.position == DestiniationPos)
            {
                GoingUp = true;
            }
        }
    }
}
