/*
 * Launches a player shot upward once at a fixed speed; when it hits an untagged collider it spawns
 * an explosion at the first contact point and destroys itself.
 */
using UnityEngine;
namespace SpaceInvaders { 
public class PlayerBullet : MonoBehaviour
{
    [SerializeField]private float speed = 5f;
    [SerializeField] private GameObject explosionPrefab;

    private Rigidbody2D _rigidbody;
    // Start is called before the first frame update
    void Start()
    {
        _rigidbody = GetComponent<Rigidbody2D>();
        _rigidbody.velocity = Vector2.up * speed;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Colliders with any tag are ignored.
        if(!collision.collider.CompareTag("Untagged")) return;
        Instantiate(explosionPrefab,collision.contacts[0].point,Quaternion.identity);
        Destroy(gameObject);

    }
}

}
