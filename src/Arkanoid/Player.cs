/*
 * Moves the paddle by keyboard axis or by mouse drag, and applies card power-ups on contact. Two
 * seconds after Start it disables its FixedJoint2D, launches the ball and starts the game timer.
 * FixedUpdate reads the drag flag and grab offset that the mouse handlers set. It also reads the
 * speed and width fields that pickups change, so a power-up takes effect on the next physics step.
 */
using System.Collections;
using UnityEngine;

namespace Arkanoid
{
    public class Player : MonoBehaviour
    {
        [SerializeField] private Ball ball;

        [SerializeField] private float speed = 10f;
        [SerializeField] private float width = 1f;

        Rigidbody2D _rb;
        FixedJoint2D _fj;

        private bool _isDragging;
        Vector3 difPlayerMouse = Vector3.zero;

        private void Start()
        {
            _rb = GetComponent<Rigidbody2D>();
            _fj = GetComponent<FixedJoint2D>();
            StartCoroutine(InitGame());
        }
        private void FixedUpdate()
        {
            // Width drives both scale axes every step, so a pickup's width change scales the
            // paddle uniformly.
            transform.localScale = new Vector2(width, width);

            if (_isDragging)
            {
                Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Only the cursor's x is used; y and z stay at the paddle's own values, so
                // dragging slides it horizontally.
                Vector3 mousePositionOffset = new Vector3(mousePos.x, transform.position.y, transform.position.z);
                // Subtracting the grab offset keeps the clicked point under the cursor instead of
                // snapping the paddle's centre to it.
                _rb.MovePosition(mousePositionOffset - difPlayerMouse);
            }
            else
            {
                // The keyboard sets velocity only while not dragging, so axis input is ignored
                // during a drag.
                _rb.velocity = transform.right * speed * Input.GetAxis("Horizontal");
            }
        }

        private void OnMouseDown()
        {
            _isDragging = true;
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 mousePositionOffset = new Vector3(mousePos.x, transform.position.y, transform.position.z);
            // Example: paddle at x 2 and cursor at x 2.5 give an offset of 0.5, so the paddle is
            // then kept 0.5 left of the cursor.
            difPlayerMouse = mousePositionOffset - transform.position;
        }
        private void OnMouseUp()
        {
            _isDragging = false;
        }
        private IEnumerator InitGame()
        {
            yield return new WaitForSeconds(2f);
            _fj.enabled = false;
            // The launch direction is mostly downward, with a slight tilt to the right.
            ball.Launch(new Vector2(0.1f, -1f));
            StartCoroutine(GameManager.instance.Timer());
        }

        
        public void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.CompareTag("Card"))
            {
                var card = other.gameObject.GetComponent<Card>();
                StartCoroutine(card.PickUp());

                switch (card.GetPowerUpType)
                {

                    case PowerUpType.SpeedUpBall:
                        // The 7 threshold stops compounding: speed 6 becomes 9 and rises no
                        // further, while speed-down turns 9 back into 6 and then stops.
                        if (ball.speed <= 7)
                        {
                            ball.speed = ball.speed * 1.5f;
                        }
                        break;
                    case PowerUpType.SpeedDownBall:
                        if (ball.speed >= 7)
                        {
                            ball.speed = ball.speed / 1.5f;
                        }

                        break;
                    case PowerUpType.SpeedUpPlayer:
                        // These multiply the current speed, so effects compound: two speed-ups
                        // take 10 to 40.
                        speed = speed * 2f;
                        break;
                    case PowerUpType.SpeedDownPlayer:
                        speed = speed / 2f;
                        break;
                    case PowerUpType.Crecer:
                        width = width + 0.5f;
                        break;
                    case PowerUpType.Encoger:
                        // Shrinking applies only above 0.5, so from the default width of 1 the
                        // smallest width reached is 0.5.
                        if(width > 0.5f)
                        {
                            width = width -0.5f;
                        }
                        break;
                }
            }
        }

    }
}
