// The host's part of the Unity engine stand-in: not Unity API. What the editor and the player do around
// the game's code: reset the world, step frames, move the finger, set keys and tilt, register prefabs for
// Resources, mark prefabs, choose the save folder and the scene build list, and record what was asked.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> Sounds = new List<string>();
        public static int Vibrations;
        public static bool QuitAsked;

        public static void Reset(string saveFolder, string scene = "Main")
        {
            Engine.Reset();
            Resources.folders.Clear();
            SceneManager.Reset();
            Social.Reset();
            Input.finger = Input.wasFinger = Input.down = Input.up = false;
            Input.pointer = Input.acceleration = Vector3.zero;
            Input.horizontal = 0;
            Input.pressedKeys.Clear();
            Time.timeScale = 1;
            Time.deltaTime = Time.unscaledDeltaTime = 0;
            AudioListener.volume = 1;
            Directory.CreateDirectory(saveFolder);
            Application.persistentDataPath = saveFolder;
            SceneManager.active = new Scene { name = scene };
            Log.Clear(); Sounds.Clear(); Vibrations = 0; QuitAsked = false;
        }

        public static void SetBuildScenes(params string[] scenes) => SceneManager.buildScenes = scenes;

        public static void Step(float dt = 0.02f) => Engine.Step(dt);

        public static void Run(float seconds, float dt = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / dt); i > 0; i--) Engine.Step(dt);
        }

        public static void Press(Vector2 screenPoint) { Input.finger = true; Input.pointer = screenPoint; }
        public static void Move(Vector2 screenPoint) => Input.pointer = screenPoint;
        public static void Release() => Input.finger = false;

        // The screen point over a world point, through Camera.main.
        public static Vector2 ScreenPoint(Vector3 world)
        {
            Camera cam = Camera.main;
            float pixelsPerUnit = Screen.height / (2 * cam.orthographicSize);
            return new Vector2(Screen.width / 2f + (world.x - cam.transform.position.x) * pixelsPerUnit,
                Screen.height / 2f + (world.y - cam.transform.position.y) * pixelsPerUnit);
        }

        public static void PressKey(KeyCode key) => Input.pressedKeys.Add(key);
        public static void Tilt(Vector3 acceleration) => Input.acceleration = acceleration;
        public static void HorizontalAxis(float value) => Input.horizontal = value;

        // A prefab is kept out of the scene: no messages, not found by Find. Its clones are scene objects.
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        public static void RegisterPrefabs(string folder, params GameObject[] prefabs)
        {
            if (!Resources.folders.TryGetValue(folder, out var list)) Resources.folders[folder] = list = new List<GameObject>();
            list.AddRange(prefabs);
        }
    }
}
