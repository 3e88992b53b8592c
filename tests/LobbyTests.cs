/*
 * Checks the Lobby reached from the Menu: the character's animator parameters and states, the
 * press-E prompt, the machines and the easter-egg video, the speakers' music and its resume after
 * a game, and the pause menu's Settings, Resume, Restart, Back and Exit. At z 3.6 the character
 * faces a machine at x -6 and x 2, the easter egg at x 10 and nothing at x 0. The objects kept
 * across scenes, SaveCharacter and SaveMap, are checked to be rebuilt once and never duplicated.
 */
using System.Linq;
using Lobby;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

namespace Arcade.Tests
{
    public class LobbyTests : GameTest
    {
        public LobbyTests() => EnterLobby();

        static Animator Animator => Get<Animator>("Character");
        /// <summary>
        /// Counts live objects carrying T, used to find duplicates after leaving and entering
        /// again.
        /// </summary>
        static int Count<T>() => Engine.Objects().Count(o => o.GetComponent<T>() != null);

        [Fact]
        public void AxesSetTheWalkAndKeysPlayTheDances()
        {
            // W and A held give VelY 1 and VelX -1 with Other set; keys 1 and 2 then play Dance1
            // and Dance2.
            Do("hold w", "hold a", "wait 0.1");
            Assert.Equal((-1f, 1f, true), (Animator.GetFloat("VelX"), Animator.GetFloat("VelY"), Animator.GetBool("Other")));
            Do("release w", "release a", "press 1");
            Assert.Equal("Dance1", Animator.currentState);
            Do("press 2");
            Assert.Equal("Dance2", Animator.currentState);
        }

        [Fact]
        public void SpaceJumpsOnlyOnTheFloor()
        {
            // At y 2 the character is off the floor, so space leaves the state empty; at y 0 it
            // jumps.
            Do("move Character 0 2 0", "press space");
            Assert.Equal("", Animator.currentState);
            Do("move Character 0 0 0", "press space");
            Assert.Equal("Jump", Animator.currentState);
        }

        [Fact]
        public void PressETextShowsInFrontOfAMachineAndEWithNothingInFrontDoesNothing()
        {
            Do("move Character -6 0 3.6");
            Assert.NotNull(Find("PressE"));
            // At x 0 the prompt is gone, and E stays in the Lobby.
            Do("move Character 0 0 3.6", "press e");
            Assert.Null(Find("PressE"));
            Assert.Equal("Lobby", Scene);
        }

        [Fact]
        public void EOnAMachinePausesTheMusicHidesTheLobbyAndLoadsItsGame()
        {
            Do("wait 1.5");
            var speaker = Get<AudioSource>("SpeakerLeft");
            // E at x 2 stops the left speaker and hides Character and Map at once; Loading follows
            // within 0.1 s and PinkGuyJump 2.1 s later.
            Do("move Character 2 0 3.6", "press e");
            Assert.False(speaker.isPlaying);
            Assert.Null(Find("Character"));
            Assert.Null(Find("Map"));
            Do("wait 0.1");
            Assert.Equal("Loading", Scene);
            Do("wait 2.1");
            Assert.Equal("PinkGuyJump", Scene);
        }

        [Fact]
        public void EOnTheEasterEggTogglesItsVideo()
        {
            Do("move Character 10 0 3.6", "press e");
            Assert.True(Get<VideoPlayer>("Video").isPlaying);
            // The reference is taken before the second E, since that removes the Video object and
            // Find would give null.
            var video = Find("Video").GetComponent<VideoPlayer>();
            Do("press e");
            Assert.False(video.isPlaying);
            Assert.Null(Find("Video"));
        }

        [Fact]
        public void MusicStartsAfterASecondAndPlaysOnFromTheSavedTimeAfterBack()
        {
            // The music is off at 0.8 s and on by 1.8 s; after a game and Back it resumes no more
            // than 0.2 s past the time it had.
            Do("wait 0.8");
            var speaker = Get<AudioSource>("SpeakerRight");
            Assert.False(speaker.isPlaying);
            Do("wait 1");
            Assert.True(speaker.isPlaying);
            EnterGame("Arkanoid");
            float saved = speaker.time;
            MenuPauseState.Back();
            Do("wait 1.1");
            Assert.True(speaker.isPlaying);
            Assert.InRange(speaker.time, saved, saved + 0.2f);
        }

        [Fact]
        public void EscapePausesAndResumes()
        {
            // Pausing sets timeScale 0 and a confined cursor; escape from Settings closes both
            // menus, locks the cursor and restores time, as Resume does.
            Do("press escape");
            Assert.NotNull(Find("PauseCanvas"));
            Assert.Equal((0f, CursorLockMode.Confined), (Time.timeScale, Cursor.lockState));
            Do("click Settings", "press escape");
            Assert.Null(Find("PauseCanvas"));
            Assert.Equal((1f, CursorLockMode.Locked), (Time.timeScale, Cursor.lockState));
            Do("press escape", "click Resume");
            Assert.Null(Find("PauseCanvas"));
            Assert.Null(Find("PauseSettings"));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void PauseSettingsWork()
        {
            // The slider value goes straight to AudioListener.volume.
            Do("press escape", "click Settings", "set Volume 0.2");
            Assert.Equal(0.2f, AudioListener.volume);
        }

        [Fact]
        public void RestartInTheLobbyReloadsItWithNewSavedObjects()
        {
            // References kept from before; after Restart the instances are new and the old ones
            // destroyed.
            var character = SaveCharacter.instance;
            var map = SaveMap.instance;
            Do("press escape", "click Restart");
            Assert.Equal("Loading", Scene);
            Do("wait 2.2");
            Assert.Equal("Lobby", Scene);
            Assert.True(SaveCharacter.instance && SaveMap.instance);
            Assert.False(character || map);
        }

        [Fact]
        public void BackFromTheLobbyGoesToTheMenuAndStartBuildsEverythingOnce()
        {
            // Back to the Menu destroys all three; entering again builds exactly one of each.
            Do("press escape", "click Back");
            Assert.Equal("Menu", Scene);
            Assert.False(SaveCharacter.instance || SaveMap.instance || MenuPauseController.instance);
            EnterLobby();
            Assert.Equal((1, 1, 1), (Count<MenuPauseController>(), Count<SaveCharacter>(), Count<SaveMap>()));
        }

        [Fact]
        public void BackFromAGameReturnsToTheLobbyWithTheCharacterAndMap()
        {
            EnterGame("Arkanoid");
            // Back is called on MenuPauseState directly, not through the pause menu.
            MenuPauseState.Back();
            Do("wait 2.2");
            Assert.Equal("Lobby", Scene);
            Assert.NotNull(Find("Character"));
            Assert.NotNull(Find("Map"));
        }

        [Fact]
        public void EscapeIsIgnoredWhileThePauseMenuIsOff()
        {
            // During Loading escape does nothing: no pause menu, time keeps running.
            Do("move Character -6 0 3.6", "press e", "wait 0.1", "press escape");
            Assert.Equal("Loading", Scene);
            Assert.Null(Find("PauseCanvas"));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void ExitQuits()
        {
            // Exit only sets the engine's quit flag, which is checked here.
            Do("press escape", "click Exit");
            Assert.True(Engine.quit);
        }
    }
}
