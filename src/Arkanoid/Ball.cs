/*
 * Moves a 2D ball at constant speed. A joint holds it until Launch frees it and sets its
 * direction, and hitting a Brick-tagged object starts the game manager's brick coroutine.
 * ResetPosition, run as a coroutine, puts the ball back where Start found it and relaunches it
 * downward two seconds later.
 */
using System.Collections;
using UnityEngine;

namespace Arkanoid
{
    /// <summary>
    /// Controla el movimiento y las colisiones de la pelota.
    /// </summary>
    public class Ball : MonoBehaviour
    {
        [SerializeField] public float speed = 7f;

        private Rigidbody2D rb;
        private FixedJoint2D fj;
        private Vector2 initPos;

        private void Start()
        {
            rb = GetComponent<Rigidbody2D>();
            fj = GetComponent<FixedJoint2D>();
            initPos = transform.position;
        }

        private void FixedUpdate()
        {
            // Only the direction comes from physics. A zero velocity normalizes to zero, so the
            // ball stays still during a reset until Launch runs.
            rb.velocity = rb.velocity.normalized * speed;
        }

        public void Launch(Vector2 dir)
        {
            fj.enabled = false;
            rb.velocity = dir.normalized * speed;
        }

        public void OnCollisionEnter2D(Collision2D collision)
        {
            if (collision.gameObject.tag == "Brick")
                StartCoroutine(GameManager.instance.OnBrickCollided(collision.gameObject.GetComponent<Brick>()));
            gameObject.GetComponent<AudioSource>().Play();
        }

        public IEnumerator ResetPosition()
        {
            transform.position = initPos;
            rb.velocity = Vector2.zero;
            yield return new WaitForSeconds(2);
            Launch(Vector2.down);
        }
    }
}
