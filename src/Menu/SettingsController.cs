using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Menu
{
    /// <summary>
    /// Maneja la configuración de volumen y pantalla completa del juego.
    /// </summary>
    public class SettingsController : MonoBehaviour
    {
        [SerializeField] private Slider sliderVolume; // Slider de la barra en volumen
        [SerializeField] private float sliderValueVolume; // volumen o nivel de barra seleccionado 
        [SerializeField] private Image imageMute; // Imagen de la opcion de mute
        [SerializeField] private Slider sliderBrightness; // Slider de la barra de brillo
        [SerializeField] private float sliderValueBrightness; // brillo o nivel de barra seleccionado 
        [SerializeField] private Image panelBrightness; // Imagen del panel que oscurece la pantalla
        [SerializeField] private Toggle toggleFullScreen; // toggle de la pantalla completa
        [SerializeField] private TMP_Dropdown dropdownQuality; // dropdown de la calidad
        [SerializeField] private int quality; // calidad de la imagen
        [SerializeField] private TMP_Dropdown dropdownResolution; // dropdown de la resolución
        [SerializeField] private Resolution[] resolutions; // resoluciones compatibles
        private readonly List<Resolution> _uniqueResolutions = new List<Resolution>();

        private void Start()
        {
            sliderVolume.value = sliderValueVolume = PlayerPrefs.GetFloat("Volume", 0.5f);
            AudioListener.volume = sliderVolume.value;
            SliderIsMute();

            sliderBrightness.value = sliderValueBrightness = PlayerPrefs.GetFloat("Brightness", 0.5f);
            panelBrightness.color = new Color(panelBrightness.color.r, panelBrightness.color.g, panelBrightness.color.b, sliderValueBrightness);

            toggleFullScreen.isOn = Screen.fullScreen;

            quality = PlayerPrefs.GetInt("ImageQuality", 6);
            dropdownQuality.value = quality;
            ChangeQuality();

            SearchResolution();
        }
        /// <summary>
        /// Cambia el volumen del juego.
        /// </summary>
        /// <param name="value">Se controla con el slider la variable que controla el PlayerPrefs y AudioListener volume</param>
        public void ChangeSliderVolume(float value)
        {
            sliderValueVolume = value;
            PlayerPrefs.SetFloat("Volume", sliderValueVolume);
            AudioListener.volume = sliderVolume.value;
            SliderIsMute();
        }

        /// <summary>
        /// Habilita la imagen de mute en la var imageMute si el volumen llega a cero
        /// </summary>
        public void SliderIsMute()
        {
            imageMute.enabled = sliderValueVolume == 0;
        }

        /// <summary>
        /// Cambia el valor del brillo en el juego.
        /// </summary>
        /// <param name="value">Variable para cambiar el brillo en el alpha de una imagen</param>
        public void ChangeSliderBrightness(float value)
        {
            sliderValueBrightness = value;
            PlayerPrefs.SetFloat("Brightness", sliderValueBrightness);
            panelBrightness.color = new Color(panelBrightness.color.r, panelBrightness.color.g, panelBrightness.color.b, sliderValueBrightness);
        }
        /// <summary>
        /// Activa o desactiva la pantalla completa.
        /// </summary>
        /// <param name="fullScreen">Habilita o desabilita la variable de pantalla completa</param>
        public void ActivateFullScreen(bool fullScreen)
        {
            Screen.fullScreen = fullScreen;
        }
        /// <summary>
        /// Cambia la calidad de la imagen.
        /// </summary>
        public void ChangeQuality()
        {
            QualitySettings.SetQualityLevel(dropdownQuality.value);
            PlayerPrefs.SetInt("ImageQuality", dropdownQuality.value);
        }
        /// <summary>
        /// Busca la resolución del juego para mostrarlas en el dropdown.
        /// </summary>
        public void SearchResolution()
        {
            resolutions = Screen.resolutions;

            dropdownResolution.ClearOptions();

            List<string> options = new List<string>();
            int currentResolutionIndex = 0;

            for (int i = 0; i < resolutions.Length; i++)
            {
                // Solo resoluciones de hasta 1920x1080
                if (resolutions[i].width <= 1920 && resolutions[i].height <= 1080)
                {
                    string option = resolutions[i].width + "x" + resolutions[i].height;
                    if (options.Contains(option)) continue; // Sin repetir la resolución de otra frecuencia
                    options.Add(option);
                    _uniqueResolutions.Add(resolutions[i]);

                    if (resolutions[i].width == Screen.currentResolution.width)
                        if (resolutions[i].height == Screen.currentResolution.height)
                            currentResolutionIndex = _uniqueResolutions.Count - 1;
                }
            }
            dropdownResolution.AddOptions(options);
            dropdownResolution.value = currentResolutionIndex;
            dropdownResolution.RefreshShownValue();
        }
        /// <summary>
        /// Cambia la resolución del juego.
        /// </summary>
        /// <param name="value">Variable seleccionada del dropdown que las resoluccioes se guardó en un Resolution[]</param>
        public void ChangeResolution(int value)
        {
            Resolution selected = _uniqueResolutions[value];
            Screen.SetResolution(selected.width, selected.height, Screen.fullScreen);
        }
    }
}
