using UnityEngine;

namespace FlappyBird
{
    /// <summary>
    /// Genera las tuberías en el juego a intervalos regulares
    /// </summary>
    public class PipeSpawner : MonoBehaviour // Una clase que spawneara objetos en base asu tiempo
    {
        [SerializeField] private GameObject pipe;
        [SerializeField] private float initialMaxTime = 1.5f; // Tiempo maximo en el que se espera antes de generiar otro objeto normalmente la rapidez del movimiento del  objeto son el tiempo en el que nace su velocidad
        [SerializeField] private float heightRange = 0.45f; // Altura mínima y máxima para generar las tuberias
        private float _timer;
        void Start()
        {
            SpawnPipe();
        }

        void Update()
        {
            float maxTime = initialMaxTime / MovePipe.speed;

            if (_timer > maxTime)
            {
                SpawnPipe();
                _timer = 0;
            }
            _timer += Time.deltaTime;
        }

        /// <summary>
        /// Metodo que spawnea las tuberias en direccion aleatoria
        /// </summary>
        private void SpawnPipe()
        {
            Vector3 spawnPos = transform.position + new Vector3(0, Random.Range(-heightRange, heightRange));
            GameObject pipes = Instantiate(pipe, spawnPos, Quaternion.identity);
            Destroy(pipes,10f);
        }
    }
}
