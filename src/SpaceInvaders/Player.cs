/*
 * The ship: moves sideways with the horizontal axis and fires its bullet prefab from its position
 * when Space is pressed.
 */
using UnityEngine;
using UnityEngine.InputSystem;
namespace SpaceInvaders {
public class Player : MonoBehaviour
{
    [SerializeField] private float speed = 5f;
    [SerializeField] private PlayerBullet bulletPrefab;

    void Update()
    {
        transform.position += Vector3.right * Input.GetAxis("Horizontal") * speed * Time.deltaTime;
        if (Keyboard.current.spaceKey.wasPressedThisFrame)
            Instantiate(bulletPrefab, transform.position, Quaternion.identity);
    }
}

}
