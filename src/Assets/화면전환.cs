/*
 * Each frame, when the player's viewport height is within yBoundaryBuffer of the bottom or top
 * edge, this moves the camera's y toward the player's y.
 */
using UnityEngine;

public class 화면전환 : MonoBehaviour
{
    public GameObject player; 
    public float cameraSpeed = 10.0f; 
    public float yBoundaryBuffer = 0.2f; 

    void Update()
    {
        Vector3 playerViewportPosition = Camera.main.WorldToViewportPoint(player.transform.position);

        if (playerViewportPosition.y < yBoundaryBuffer || playerViewportPosition.y > 1 - yBoundaryBuffer)
        {
            MoveCameraToPlayerY();
        }
    }

    void MoveCameraToPlayerY()
    {
        Vector3 cameraTargetPosition = new Vector3(transform.position.x, player.transform.position.y, transform.position.z);

        Vector3 moveDirection = cameraTargetPosition - transform.position;

        // Each step is proportional to the gap: a 4-unit gap, cameraSpeed 10 and a 0.016 s frame
        // give a move of 0.64 units.
        Vector3 moveVector = new Vector3(0, moveDirection.y * cameraSpeed * Time.deltaTime, 0);
        transform.Translate(moveVector);
    }
}
