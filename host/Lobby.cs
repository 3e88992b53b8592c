using Lobby;
using TMPro;
using UnityEngine;
using UnityEngine.Video;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// The 3D Lobby: the floor's top at y 0, the four machines in a row at z 5 and the easter egg
        /// at x 10; the character stands at the origin facing +z, its eye 1.5 up.
        /// </summary>
        static void LobbyScene()
        {
            var pause = Obj("PauseMenu");
            var canvasPause = Obj("PauseCanvas", pause);
            var menuSettings = Obj("PauseSettings", canvasPause);
            SettingsPanel(menuSettings);
            var controller = Add<MenuPauseController>(pause, ("canvasPause", canvasPause), ("menuSettings", menuSettings));
            Button("Resume", canvasPause, controller.Resume);
            Button("Restart", canvasPause, controller.Restart);
            Button("Back", canvasPause, controller.Back);
            Button("Exit", canvasPause, controller.Exit);
            Button("Settings", canvasPause, () => menuSettings.SetActive(true));
            menuSettings.SetActive(false);
            canvasPause.SetActive(false);

            var map = Obj("Map");
            map.AddComponent<SaveMap>();
            var floor = Obj("Floor", map, 0, -0.5f);
            floor.layer = LayerMask.NameToLayer("Ground");
            Add<BoxCollider>(floor, ("size", new Vector3(40, 1, 40)));
            string[] games = { "Arkanoid", "FlappyBird", "PinkGuyJump", "SpaceInvaders" };
            for (int i = 0; i < games.Length; i++)
            {
                var machine = Obj(games[i] + "Machine", map, -6 + 4 * i, 1, 5);
                machine.tag = "ArcadeMachine";
                machine.layer = LayerMask.NameToLayer("Raycast Object");
                Add<BoxCollider>(machine, ("size", new Vector3(1, 2, 1)));
                Add<ArcadeMachine>(machine, ("sceneName", games[i]));
            }
            var egg = Obj("EasterEgg", map, 10, 1, 5);
            egg.tag = "EasterEgg";
            egg.layer = LayerMask.NameToLayer("Raycast Object");
            Add<BoxCollider>(egg, ("size", new Vector3(1, 2, 1)));
            egg.AddComponent<EasterEgg>();
            Obj("Video", egg, 10, 1, 5).AddComponent<VideoPlayer>();
            var speakers = Obj("Speakers", map);
            var speakerObjects = new[] { Obj("SpeakerLeft", speakers, -8, 2, 6), Obj("SpeakerRight", speakers, 8, 2, 6) };
            foreach (var s in speakerObjects) Add<AudioSource>(s, ("clip", Clip("LobbyMusic", 180)));
            Add<Speakers>(speakers, ("speakers", speakerObjects));

            var character = Obj("Character");
            character.AddComponent<SaveCharacter>();
            var groundCheck = Obj("GroundCheck", character);
            Add<AnimationCharacter>(character, ("animator", character.AddComponent<Animator>()), ("rb", character.AddComponent<Rigidbody>()),
                ("groundCheck", groundCheck.transform), ("groundMask", (LayerMask)LayerMask.GetMask("Ground")));
            var pressE = Text("PressE", character, "press E");
            Add<Interactor>(Obj("Eye", character, 0, 1.5f), ("TextDetect", pressE.gameObject));
        }
    }
}
