using UnityEngine;

/// <summary>
/// Holds only a stage number for other code to read; Start does nothing.
/// </summary>
public class StageNumber : MonoBehaviour
{
    // Corresponding stage number for this number to control the activation of the object
    public int stageNumber;

    // Start is called before the first frame update
    void Start()
    {
        
    }
}
