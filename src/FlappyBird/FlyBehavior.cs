using UnityEngine;
using UnityEngine.InputSystem;

namespace FlappyBird
{
    /// <summary>
    /// Controla el vuelo del pájaro en el juego, incluyendo el comportamiento de la velocidad y la rotación, así como la respuesta a la entrada del jugador.
    /// </summary>
    public class FlyBehavior : MonoBehaviour
    {
        [SerializeField] private float velocity = 1.5f; // La velocidad que le da la fuerza de vuelo cada vez que se toca la pantalla o espacio
        [SerializeField] private float rotationSpeed = 10f; // La velocidad de la rotación del pájaro al momento de caer o subir
        private Rigidbody2D _rb;
        private void Start()
        {
            _rb = GetComponent<Rigidbody2D>();
        }

        private void Update()
        {
            if (Mouse.current.leftButton.wasPressedThisFrame || Keyboard.current.spaceKey.wasPressedThisFrame)
                if (transform.position.y < 1.2)
                    _rb.velocity = Vector2.up * velocity;
        }

        private void FixedUpdate()
        {
            transform.rotation = Quaternion.Euler(0, 0, _rb.velocity.y * rotationSpeed);
        }

        /// <summary>
        /// Cuando el jugador pierde el juego se termina
        /// </summary>
        /// <param name="other"></param>
        private void OnCollisionEnter2D(Collision2D other)
        {
            GameManager.instance.GameOver();
        }
    }
}
