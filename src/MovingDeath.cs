using UnityEngine;

/// <summary>
/// Moves the platform back and forth between two points and fails the game when the Player touches
/// it.
/// </summary>
public class MovingDeath : MonoBehaviour
{
    // The object to be moved
    [SerializeField]
    Transform platform;

    // Path of platform movement
    [SerializeField]
    Transform startPlatform;
    [SerializeField]
    Transform endPlatform;

    // Platform movement speed
    [SerializeField]
    float speed;

    // Size of gizmos
    [SerializeField]
    Vector3 gizmosScale;

    // The game controller that runs the game flow
    [SerializeField]
    CtrlGame ctrlGame;

    // The direction of movement
    Vector3 direction;

    // The current target
    Transform destination;

    void OnDrawGizmos()
    {
        // Draw a green cube at the start point
        Gizmos.color = Color.green;
        Gizmos.DrawWireCube(startPlatform.position, gizmosScale);

        // Draw a red cube at the end point
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(endPlatform.position, gizmosScale);
    }

    // Start is called before the first frame update
    void Start()
    {
        // The first leg heads toward the start point, wherever the platform is placed.
        SetDestination(startPlatform);
    }

    void FixedUpdate()
    {
        // Move to the next position by physics
        platform.GetComponent<Rigidbody2D>().MovePosition(
            platform.position + direction * speed * Time.fixedDeltaTime
        );

        // Change direction when been close to the destination
        if (Vector3.Distance(platform.position, destination.position)
            < speed * Time.fixedDeltaTime)
        {
            // The switch happens within one step of the target so the platform cannot overshoot
            // and never turn. For example, speed 2 and fixedDeltaTime 0.02 give 0.04 units.
            SetDestination(destination == startPlatform ? endPlatform : startPlatform);
        }
    }

    void SetDestination(Transform dest)
    {
        // Change the destination
        destination = dest;
        // If the platform already sits on dest, this gives zero, and the next distance check
        // switches to the other end.
        direction = (destination.position - platform.position).normalized;
    }

    // Check events when player has been in touch with the death
    void OnTriggerEnter2D(Collider2D target)
    {
        // Call GameFailed() if the player touched the death
        if (target.gameObject.tag.Equals("Player"))
        {
            ctrlGame.GameFailed();
        }
    }
}
