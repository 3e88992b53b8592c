using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Arcade.Tests
{
    /// <summary>
    /// Each test starts the game afresh, as a new start of the program would: the engine's and the
    /// scripts' static state back to their first values, empty preferences, the Menu loaded.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        static Dictionary<FieldInfo, object> initial;

        protected GameTest() => StartProgram();

        /// <summary>A start of the program, reading its preferences from the file if one is given.</summary>
        protected static void StartProgram(string prefsFile = null)
        {
            ResetStatics();
            if (prefsFile != null) PlayerPrefs.Load(prefsFile);
            UnityEngine.Random.InitState(7);
            Scenes.Register();
            Engine.LoadNow("Menu");
            Engine.Frame();
        }

        /// <summary>
        /// Puts back the first value of every static field of the engine and the scripts; a
        /// collection starts empty again.
        /// </summary>
        static void ResetStatics()
        {
            initial ??= new[] { typeof(Engine).Assembly, typeof(MenuPauseController).Assembly }
                .SelectMany(a => a.GetTypes()).Where(t => !t.IsGenericTypeDefinition)
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
            foreach (var (field, value) in initial)
            {
                if (value is IEnumerable and not string) field.SetValue(null, Activator.CreateInstance(value.GetType()));
                else if (value is null or string || value.GetType().IsValueType) field.SetValue(null, value);
            }
        }

        /// <summary>Runs typed commands as the start does; none may fail.</summary>
        protected static void Do(params string[] commands)
        {
            foreach (var command in commands) Assert.Null(Commands.Run(command));
        }

        /// <summary>Start on the Menu, through the Loading screen, to the Lobby.</summary>
        protected static void EnterLobby() => Do("click Start", "wait 2.2");

        /// <summary>From the Lobby, E in front of the game's machine, through the Loading screen.</summary>
        protected static void EnterGame(string game)
        {
            var machine = Find(game + "Machine").transform.position;
            Do(FormattableString.Invariant($"move Character {machine.x} 0 {machine.z - 1.5f}"), "press e", "wait 2.2");
        }

        protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        protected static string Text(string name) => Get<TMPro.TextMeshProUGUI>(name).text;

        protected static float Field(object target, string name) =>
            (float)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        protected static GameObject Find(string name) => Engine.Find(name);
        protected static T Get<T>(string name) => Assert.IsAssignableFrom<GameObject>(Engine.Find(name)).GetComponent<T>();

        public void Dispose() => Assert.Empty(Engine.errors);
    }
}
