/*
 * While the left mouse button is held, each frame asks the agent to move toward the cursor's world
 * position.
 */
using UnityEngine;

public class SampleAgentController : MonoBehaviour
{
    public Camera RenderCamera;
    public w2dp_Agent Agent;


    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            // Starts from this controller's own position, which need not be the agent's.
            Agent.Move(transform.position, RenderCamera.ScreenToWorldPoint(Input.mousePosition));
        }
    }

}
