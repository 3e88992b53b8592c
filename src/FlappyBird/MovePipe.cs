using UnityEngine;

namespace FlappyBird
{
    /// <summary>
    /// Controla el movimiento de las cañerías en el juego
    /// </summary>
    public class MovePipe : MonoBehaviour
    {
        /// <summary>
        /// Velocidad inicial del movimiento de las cañerías.
        /// </summary>
        public static float speed = initialSpeed;
        /// <summary>
        /// Constante para la velocidad inicial de las cañerías.
        /// </summary>
        public const float initialSpeed = 0.75f;
        private void Update()
        {
            // Transforma la posición de la tubería cada frame a la izquierda
            transform.position += Vector3.left * speed * Time.deltaTime;// La velocidad esta conrolada por el tiempo que tienen alrededor
        }
        /// <summary>
        /// Aumenta la velocidad de las tuberias conforme aumenta la puntuación.
        /// </summary>
        public static void IncreaseSpeed(float amount)
        {
            speed += amount;
        }

        /// <summary>
        /// Reinicia la velocidad de las tuberias al valor inicial cuando se reinicia el juego.
        /// </summary>
        public static void ResetSpeed()
        {
            speed = initialSpeed;
        }
    }
}
