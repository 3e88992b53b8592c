using UnityEngine;

namespace FlappyBird
{
    /// <summary>
    /// Controla el efecto de desplazamiento continuo del suelo para crear un efecto de bucle infinito
    /// </summary>
    public class LoopGround : MonoBehaviour
    {
        [SerializeField] private float speed = 1.3f; // Velocidad del movimiento del suelo
        [SerializeField] private float width = 6f; // Se usa el renderer y este se usa para cambiar el tamaño de la imagen con tile completo para parecer infinito

        private SpriteRenderer _spriteRenderer;
        private Vector2 _startSize;

        void Start()
        {
            _spriteRenderer = GetComponent<SpriteRenderer>();
            _startSize = _spriteRenderer.size;
        }

        /// <summary>
        /// Actualiza el estado del suelo en cada frame
        /// </summary>
        void Update()
        {
            _spriteRenderer.size = new Vector2(_spriteRenderer.size.x + speed * Time.deltaTime, _spriteRenderer.size.y); // Crece el tamaño de la imagen en base al tiempo
            if (_spriteRenderer.size.x > width)
                _spriteRenderer.size = _startSize; // Reinicia el tamaño del suelo
        }
    }
}
