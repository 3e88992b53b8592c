// The typed commands: input, contacts, placements and waits, each followed by at least one frame,
// and show, which prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Host
{
    public static class Commands
    {
        static Dictionary<string, KeyCode> keys = new()
        {
            ["space"] = KeyCode.Space, ["escape"] = KeyCode.Escape, ["e"] = KeyCode.E, ["1"] = KeyCode.Alpha1,
            ["2"] = KeyCode.Alpha2, ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["up"] = KeyCode.UpArrow,
            ["down"] = KeyCode.DownArrow, ["a"] = KeyCode.A, ["d"] = KeyCode.D, ["w"] = KeyCode.W, ["s"] = KeyCode.S,
            ["mouse"] = KeyCode.Mouse0,
        };

        /// <summary>Runs one command line; returns what it prints, or null.</summary>
        public static string Run(string line)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return null;
            int frames = 1;
            try
            {
                switch (w[0])
                {
                    case "show": return Show();
                    case "quit": Application.Quit(); return null;
                    case "press": Engine.Press(keys[w[1]]); break;
                    case "hold": Engine.Hold(keys[w[1]]); break;
                    case "release": Engine.Release(keys[w[1]]); break;
                    case "mouse": Engine.MoveMouse(Number(w[1]), Number(w[2])); break;
                    case "click": Find(w[1]).GetComponent<Button>().onClick.Invoke(); break;
                    case "set": Set(Find(w[1]), w[2]); break;
                    case "hit": Engine.Contact(Find(w[1]), Find(w[2])); break;
                    case "move": Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
                    case "wait": frames = Math.Max(1, (int)Math.Round(Number(w[1]) / Engine.FrameTime)); break;
                    default: return "unknown command: " + w[0];
                }
            }
            catch (Exception e) when (e is KeyNotFoundException or IndexOutOfRangeException or FormatException or NullReferenceException)
            {
                return "cannot run '" + line + "': " + e.Message;
            }
            for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
            return null;
        }

        static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

        static GameObject Find(string name) => Engine.Find(name) ?? throw new KeyNotFoundException("no active object " + name);

        static void Set(GameObject go, string value)
        {
            if (go.GetComponent<Slider>() is Slider slider) slider.value = Number(value);
            else if (go.GetComponent<Toggle>() is Toggle toggle) toggle.isOn = bool.Parse(value);
            else go.GetComponent<TMP_Dropdown>().value = int.Parse(value);
        }

        public static string Show()
        {
            var lines = new List<string>
            {
                $"scene {SceneManager.GetActiveScene().name}, time scale {Time.timeScale}, cursor {Cursor.lockState}, " +
                $"screen {Screen.currentResolution} full screen {Screen.fullScreen}, quality {QualitySettings.GetQualityLevel()}, volume {AudioListener.volume}",
            };
            foreach (var go in Engine.Objects())
            {
                int depth = 0;
                for (var t = go.transform.parent; t is not null; t = t.parent) depth++;
                var parts = go.GetComponents<Component>().Select(Describe).Where(p => p != null).ToList();
                var r = go.transform.rotation;
                if (Math.Abs(r.z) > 1e-4f) parts.Add($"tilt {2 * Math.Atan2(r.z, r.w) * 180 / Math.PI:0.#}°");
                lines.Add(new string(' ', depth * 2) + go.name + " " + go.transform.position + (parts.Count > 0 ? ": " + string.Join("; ", parts) : ""));
            }
            return string.Join(Environment.NewLine, lines);
        }

        static string Describe(Component c) => c switch
        {
            TextMeshProUGUI text => $"text \"{text.text}\"",
            Slider slider => $"slider {slider.value:0.##}",
            Toggle toggle => $"toggle {(toggle.isOn ? "on" : "off")}",
            TMP_Dropdown d => $"dropdown {d.value} \"{d.captionText}\" [{string.Join(", ", d.options.Select(o => o.text))}]",
            Button => "button",
            Image image => $"image {(image.enabled ? "shown" : "hidden")} {image.color}",
            AudioSource a when a.isPlaying || a.time > 0 => $"sound {a.clip?.name} {(a.isPlaying ? "playing" : "paused")} at {a.time:0.##}s",
            Animator an => $"animator \"{an.currentState}\"" + string.Concat(an.parameters.Select(p => $" {p.Key}={p.Value}")) +
                (an.runtimeAnimatorController is null ? "" : " clips " + string.Join(",", an.runtimeAnimatorController.animationClips.Select(k => k.name))),
            SpriteRenderer s => $"sprite {s.color} size {s.size}" + (s.material.mainTextureOffset.magnitude > 0 ? $" texture offset {s.material.mainTextureOffset}" : ""),
            VideoPlayer v => $"video {(v.isPlaying ? "playing" : "stopped")}",
            Rigidbody2D rb when rb.velocity.magnitude > 0 || !rb.simulated => $"velocity {rb.velocity}{(rb.simulated ? "" : " stopped")}",
            Collider2D col when !col.enabled => "collider off",
            _ => null,
        };
    }
}
