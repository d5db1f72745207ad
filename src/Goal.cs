using UnityEngine;

/// <summary>
/// Ends the stage with a goal when the Player enters its trigger.
/// </summary>
public class Goal : MonoBehaviour
{
    // The game controller that runs the game flow
    [SerializeField]
    CtrlGame ctrlGame;

    // Check events when player has reached the goal
    void OnTriggerEnter2D(Collider2D target)
    {
        // Call GameGoal() if the player reached the goal
        if (target.gameObject.tag.Equals("Player"))
        {
            ctrlGame.GameGoal();
        }
    }
}
