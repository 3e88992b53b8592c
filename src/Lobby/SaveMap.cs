using UnityEngine;

namespace Lobby
{
    /// <summary>
    /// Sistema para guardar los cambios que se hagan en la escena al cambiar a otra
    /// </summary>
    public class SaveMap : MonoBehaviour
    {
        public static SaveMap instance;
        private void Awake()
        {
            MenuPauseState.Eneable = true;
            if (instance == null)
            {
                instance = this;
                DontDestroyOnLoad(gameObject);
            }
            else
            {
                ResetToInitialState();
            }
        }
        /// <summary>
        /// Reinicia las instancias que se guardaron
        /// </summary>
        public void ResetToInitialState()
        {
            Destroy(gameObject);
        }
        /// <summary>
        /// Controla que elemento esta habilitano o deshabilitado
        /// </summary>
        /// <param name="state"></param>
        public void ChangeState(bool state)
        {
            instance.gameObject.SetActive(state);
        }
    }
}
