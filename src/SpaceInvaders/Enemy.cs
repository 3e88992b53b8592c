/*
 * An enemy of the EnemiesManager's group; a player bullet that hits it destroys it.
 */
using UnityEngine;
namespace SpaceInvaders {
public class Enemy : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<PlayerBullet>() != null)
            Destroy(gameObject);
    }
}

}
