using UnityEngine;

namespace PinkGuyJump
{
    /// <summary>
    /// Control la mecánica del jugador en el entorno del juego, incluyendo movimiento y salto.
    /// </summary>
    public class Player : MonoBehaviour
    {
        [SerializeField, Tooltip("Velocidad máxima del personaje")]
        private float velocityMax = 400;
        [SerializeField, Tooltip("Fuerza del impulso al momento de saltar")]
        private float jumpImpulse = 500;

        /// <summary>
        /// Máscara de capas para detectar el suelo del personaje.
        /// </summary>
        public LayerMask layerMask;

        private Rigidbody2D _rb;
        private Animator _an;
        private AudioSource _audioSource;
        [SerializeField] private Transform groundController;
        private Vector3 _velocity = Vector3.zero;
        private Vector3 _dimen = Vector3.zero;

        /// <summary>
        /// Suavidad del movimiento del personaje.
        /// </summary>
        [Range(0, 1)] public float smooth;

        private int _dir = 1;
        private float _vx;
        private bool _inGround = true, _isJump, _isDead;

        /// <summary>
        /// Indica si el personaje está muerto.
        /// </summary>
        public bool IsDead => _isDead;

        private void Start()
        {
            _rb = GetComponent<Rigidbody2D>();
            _an = GetComponent<Animator>();
            _audioSource = GetComponent<AudioSource>();
            _dimen = new Vector3(1f, 0.25f, 0f);
        }

        private void Update()
        {
            // Eje X -> [-400f, 400f] -> [Izquierda, Derecha]
            _vx = Input.GetAxisRaw("Horizontal") * velocityMax;
            // Se pasa la velocidad del eje x en valor absoluto, es decir la velocidad de movimiento independiente de la dirección
            _an.SetFloat("vx", Mathf.Abs(_vx));
            // Se pasa la velocidad en el eje y que se encuentra el jugador
            _an.SetFloat("vy", _rb.velocity.y);
            // Detecta si se está presionando en la entrada de salto
            if (Input.GetButtonDown("Jump"))
                _isJump = true;
        }

        private void FixedUpdate()
        {
            _inGround = Physics2D.OverlapBox(groundController.position, _dimen, 0f, layerMask); // Se detecta el suelo, una caja que se encuentra encima de los pies del personaje	
            _an.SetBool("inGround", _inGround); // Pasa si está en el suelo o no

            if (_isDead == false)
            {
                Move(_vx * Time.fixedDeltaTime, _isJump); // Se pasa el valor del eje x y si está saltando o no
                _isJump = false;
                return;
            }

            _rb.simulated = false;
        }

        /// <summary>
        /// Realiza el movimiento y salto del personaje en base a los parámetros de entrada.
        /// </summary>
        /// <param name="move">Movimiento del personaje en el eje X.</param>
        /// <param name="jumpping">Indica si el personaje está saltando o no.</param>
        private void Move(float move, bool jumpping)
        {
            // Verificación del movimiento en el eje x
            if (move > 0) _dir = 1;
            if (move < 0) _dir = -1;
            Vector3 target = new Vector2(move, _rb.velocity.y);
            _rb.velocity = Vector3.SmoothDamp(_rb.velocity, target, ref _velocity, smooth);
            // Se le da la dirección de hacia donde se mueve el personaje
            transform.localScale = new Vector3(_dir, 1, 1);
            // Verificación de salto del personaje
            if (jumpping && _inGround)
            {
                _inGround = false;
                _rb.AddForce(new Vector2(0, jumpImpulse));
            }
        }

        /// <summary>
        /// Se realiza la accion cuando se da una colision fisica
        /// </summary>
        public void OnCollisionEnter2D(Collision2D collision)
        {
            // Cuando el personaje toca la bandera del final se gurada el record y se termina el juego
            if (collision.gameObject.tag == "WinFlag")
                StartCoroutine(GameManager.instance.Win());
        }

        /// <summary>
        /// Se realiza la accion cuando se da una colision constante del jugador (como raycast).
        /// </summary>
        private void OnTriggerStay2D(Collider2D other)
        {
            // Se pasa por un trigger que se encuentra alrededor de la bandera del final que permite recibir la pila
            if (other.gameObject.tag == "WinFlag" && GameManager.Coins == 22) // Si el jugador a recibido todas las pilas
            {
                other.GetComponent<AudioSource>().Play();
                // Se desactiva la interaccion con la bandera
                other.GetComponentInChildren<BoxCollider2D>().enabled = false;
                // Cuando el personaje toca la bandera del final se gurada el record y se termina el juego
                StartCoroutine(GameManager.instance.Win());
            }

            // El jugador no paso por donde esta el trigger de la muerte
            if (other.gameObject.tag == "Finish")
            {
                _audioSource.Play();
                _isDead = true;
                // Se desactiva la interaccion con el trigger de muerte
                other.GetComponentInChildren<BoxCollider2D>().enabled = false;
                // Se detiene y reinicia el juego
                StartCoroutine(GameManager.instance.Lose());
            }
        }
    }
}
