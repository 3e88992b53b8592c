/*
 * Each Activate call alternates between showing and playing a child video and stopping and hiding
 * it; Start must run first to find the player and hide it.
 */
using UnityEngine;
using UnityEngine.Video;

public class EasterEgg : MonoBehaviour
{
    VideoPlayer _videoPlayer;
    bool _isOff = true;

    void Start()
    {
        _videoPlayer = GetComponentInChildren<VideoPlayer>();
        // Hidden at start, matching _isOff starting as true.
        _videoPlayer.gameObject.SetActive(false);
    }

    public void Activate()
    {

        if (_isOff)
        {
            _videoPlayer.gameObject.SetActive(true);
            _videoPlayer.Play();
            _isOff = false;
        }
        else
        {
            _videoPlayer.Stop();
            _videoPlayer.gameObject.SetActive(false);
            _isOff = true;
        }
    }
}
