using UnityEngine;
using Utils;

namespace Lobby
{
    /// <summary>
    /// Se encarga de activar un minijuego y guarda el estado actual del lobby
    /// </summary>
    public class ArcadeMachine : MonoBehaviour
    {
        [SerializeField] private string sceneName = "";
        /// <summary>
        /// Carga la escena del minijuego asignado a la máquina
        /// </summary>
        public void Activate()
        {
            #region Mini-Juegos
            if (sceneName != "")
            {
                Speakers.instance.PauseMusic();
                LoadingSceneHelper.LoadScene(sceneName); // Escena del minijuego
                SaveCharacter.instance.ChangeState(false); // Se desactivan el personaje y el mapa guardados
            }
            #endregion
        }
    }
}
