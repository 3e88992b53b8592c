using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Lobby
{
    /// <summary>
    /// Controla el comportamiento de los altavoces del entorno que cuando cambie a otra escena los altavoces dejen de reproducir audio y se guarde el tiempo actual de la cancion
    /// regresar a esta escena se active y lo reproduzca desde le tiempo que se guardo
    /// </summary>
    public class Speakers : MonoBehaviour
    {
        public static Speakers instance;
        [SerializeField] GameObject[] speakers; // Los altavoces que se encuentran en el entorno principal
        private List<AudioSource> _audioSources = new();
        float time; // Se usa para guardar el tiempo actual de la musica
        private void Awake()
        {
            if (instance == null)
                instance = this;
            foreach (GameObject s in speakers) {
                _audioSources.Add(s.GetComponent<AudioSource>());
            }
            StartCoroutine(PlayMusic());
        }
        public IEnumerator PlayMusic()
        {
            yield return new WaitForSeconds(1f);
            while (!speakers[speakers.Length -1].activeSelf)
            {
                yield return null;
            }
            foreach (AudioSource a in _audioSources)
            {
                a.time = time;
                a.Play();
            }
        }
        public void PauseMusic()
        {
            time = _audioSources[0].time;
            foreach(AudioSource a in _audioSources)
            {
                a.Pause();
            }
        }
    }
}
