/*
 * Moves two bars vertically at one unit per second: q and a move the top bar, w and s the bottom
 * bar.
 */
using UnityEngine;

public class gradient_DemoControls : MonoBehaviour
{
    public Transform topBar;
    public Transform bottomBar;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("q"))
        {
            topBar.Translate(Vector3.up * Time.deltaTime);
        }
        if (Input.GetKey("a"))
        {
            // Only the moves that close the gap are guarded, so a and w never push one bar past
            // the other.
            if (topBar.position.y > bottomBar.position.y)
            {
                topBar.Translate(-Vector3.up * Time.deltaTime);
            }
            
        }
        if (Input.GetKey("w"))
        {
            if (bottomBar.position.y < topBar.position.y)
            {
                bottomBar.Translate(Vector3.up * Time.deltaTime);
            }
            
        }
        if (Input.GetKey("s"))
        {
            bottomBar.Translate(-Vector3.up * Time.deltaTime);
        }
    }
}
