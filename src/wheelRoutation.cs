/*
 * Spins this object about its local x axis every frame.
 */
using UnityEngine;

public class wheelRoutation : MonoBehaviour
{
    void Start()
    {
        
    }
    
    void Update()
    {
        // Turns 7 degrees per frame, so spin speed follows frame rate.
        transform.Rotate(7, 0, 0);
    }
}
