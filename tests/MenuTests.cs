/*
 * Automated checks on the arcade's main menu, its settings controls and the shared AudioManager,
 * driven through text commands such as click, set, wait and mouse. Each test sends commands and
 * then reads scene names, component state, PlayerPrefs and engine flags. The saved-settings test
 * shows the order needed for persistence: start, change settings, quit, then start again on the
 * same file.
 */
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Utils;
using Xunit;

namespace Arcade.Tests
{
    public class MenuTests : GameTest
    {
        [Fact]
        public void StartGoesThroughTheLoadingScreenToTheLobby()
        {
            Do("click Start", "wait 2");
            Assert.Equal("Loading", Scene);
            // The progress slider is sampled four times, one zero-length wait apart, and each
            // value is collected; a missing Progress object yields null instead of throwing.
            var seen = Enumerable.Range(0, 4).Select(_ => { Do("wait 0"); return Find("Progress")?.GetComponent<Slider>().value; }).ToList();
            // At least one sample must be strictly between 0 and 1, so a bar that jumps straight
            // from empty to full fails.
            Assert.Contains(seen, v => v > 0 && v < 1);
            Assert.Equal("Lobby", Scene);
        }

        [Fact]
        public void ExitQuits()
        {
            Do("click Exit");
            Assert.True(Engine.quit);
        }

        [Fact]
        public void VolumeSetsTheListenerAndShowsTheMuteImageAtZeroOnly()
        {
            // Zero is the only volume that shows the Mute image; the step to 0.01 hides it again
            // and is also written to PlayerPrefs under "Volume".
            Do("set Volume 0");
            Assert.Equal(0, AudioListener.volume);
            Assert.True(Get<Image>("Mute").enabled);
            Do("set Volume 0.01");
            Assert.Equal(0.01f, PlayerPrefs.GetFloat("Volume"));
            Assert.False(Get<Image>("Mute").enabled);
        }

        [Fact]
        public void BrightnessFullScreenAndQualityApply()
        {
            Do("set Brightness 0.8", "set FullScreen false", "set Quality 1");
            // The Dark overlay's alpha is expected to equal the brightness value, 0.8 here, and
            // the same value is stored in PlayerPrefs.
            Assert.Equal(0.8f, Get<Image>("Dark").color.a);
            Assert.Equal(0.8f, PlayerPrefs.GetFloat("Brightness"));
            Assert.False(Screen.fullScreen);
            Assert.Equal(1, QualitySettings.GetQualityLevel());
            Assert.Equal(1, PlayerPrefs.GetInt("ImageQuality"));
        }

        [Fact]
        public void ResolutionListsModesUpTo1920x1080AndSetsTheChosenOne()
        {
            var dropdown = Get<TMP_Dropdown>("Resolution");
            // Exactly three options are listed, in ascending order, with the largest shown as the
            // starting caption.
            Assert.Equal(new[] { "1280x720", "1600x900", "1920x1080" }, dropdown.options.Select(o => o.text));
            Assert.Equal("1920x1080", dropdown.captionText);
            // Option index 1 is the second entry, so the screen becomes 1600x900.
            Do("set Resolution 1");
            Assert.Equal((1600, 900), (Screen.width, Screen.height));
        }

        [Fact]
        public void SavedSettingsComeBackOnTheNextStart()
        {
            // The same temporary file backs both starts, so values saved before "quit" are read
            // back by the second StartProgram; it is deleted once they have been loaded.
            string file = Path.GetTempFileName();
            StartProgram(file);
            Do("set Volume 0.3", "set Quality 2", "quit");
            StartProgram(file);
            File.Delete(file);
            Assert.Equal(0.3f, Get<Slider>("Volume").value);
            Assert.Equal(2, Get<TMP_Dropdown>("Quality").value);
        }

        [Fact]
        public void BackgroundAndTitleFollowThePointerInOppositeDirections()
        {
            // The starting positions are recorded so that moving the pointer to the 1920,1080
            // corner can be checked as a relative shift: the background moves up and right and the
            // title down and left.
            Vector3 background = Find("Background").transform.position, title = Find("Title").transform.position;
            Do("mouse 1920 1080");
            Assert.True(Find("Background").transform.position.x > background.x && Find("Background").transform.position.y > background.y);
            Assert.True(Find("Title").transform.position.x < title.x && Find("Title").transform.position.y < title.y);
        }

        [Fact]
        public void AudioManagerPlaysAtAPointOrOnAnEmitterUntilTheClipEnds()
        {
            var manager = new GameObject("Audio").AddComponent<AudioManager>();
            var clip = new AudioClip { name = "beep", length = 0.5f };
            var emitter = Find("Title").transform;
            // AudioManager.instance is expected to point at the component added just above, so
            // both calls reach the same manager.
            var onEmitter = AudioManager.instance.Play(clip, emitter);
            var atPoint = manager.Play(clip, new Vector3(1, 2, 3));
            Assert.True(onEmitter.isPlaying && atPoint.isPlaying);
            Assert.Equal(emitter, onEmitter.transform.parent);
            // Positions are compared as formatted strings, so tiny floating-point differences
            // don't fail the check.
            Assert.Equal(new Vector3(1, 2, 3).ToString(), atPoint.transform.position.ToString());
            // The clip lasts 0.5 s: after 0.4 s its "Audio: beep" object still exists, and after
            // 0.6 s in total it is gone.
            Do("wait 0.4");
            Assert.NotNull(Find("Audio: beep"));
            Do("wait 0.2");
            Assert.Null(Find("Audio: beep"));
        }
    }
}
