/*
 * Fires an enemy shot straight down, scaling its speed by a curve over the enemy manager's ratio,
 * and on hitting an untagged collider spawns an explosion and removes itself.
 */
using UnityEngine;
namespace SpaceInvaders {
public class EnemyBullet : MonoBehaviour
{
    [SerializeField]private float speed = 5f;
    [SerializeField] private GameObject explosionPrefab;
    [SerializeField] private AnimationCurve ratiobasedMult = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1.1f));

    private Rigidbody2D _rbBullet;
    // Start is called before the first frame update
    void Start()
    {
        _rbBullet = GetComponent<Rigidbody2D>();
        // The curve is read at 1 minus ratio, so a ratio of 1 gives 0, 0.5 gives 0.55 and 0 gives
        // 1.1.
        float mult = ratiobasedMult.Evaluate(1f-EnemiesManager.instance.ratio);
        _rbBullet.velocity = -Vector2.up * speed *mult;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!collision.collider.CompareTag("Untagged")) return;
        Instantiate(explosionPrefab, collision.contacts[0].point, Quaternion.identity);
        Destroy(gameObject);
    }
}

}
