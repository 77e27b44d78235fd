// The host's part, as Unity's player does it: builds each scene's objects from example/scenes/<index>.scene,
// and plays the user: taps, typing, toggles, native callbacks, and a print of the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    public static class Game
    {
        static string s_Root;

        // Points the stand-in's paths at the checkout and builds scene 0; scenes 1 to 3 are built when they load.
        public static void Start(string root, string streamingAssetsPath, string persistentDataPath)
        {
            s_Root = root;
            Application.dataPath = Path.Combine(root, "Assets");
            Application.streamingAssetsPath = streamingAssetsPath;
            Application.persistentDataPath = persistentDataPath;
            Directory.CreateDirectory(persistentDataPath);
            SceneManager.sceneLoaded -= OnSceneLoaded;
            SceneManager.sceneLoaded += OnSceneLoaded;
            BuildScene(0);
        }

        static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            BuildScene(scene.buildIndex);
        }

        // A scene file holds its root objects: a line "--- Name [Tag]" starts one, the prefab lines below build it.
        static void BuildScene(int index)
        {
            string[] blocks = File.ReadAllText(Path.Combine(s_Root, "example", "scenes", index + ".scene")).Split(new[] { "--- " }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string block in blocks)
            {
                int end = block.IndexOf('\n');
                string[] head = block.Substring(0, end).Trim().Split(' ');
                GameObject go = Host.Build(head[0], block.Substring(end + 1));
                if (head.Length > 1) go.tag = head[1];
            }
        }

        // Runs one input line; returns what it prints.
        public static string Do(string line)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 3);
            if (words[0] == "" || words[0].StartsWith("#")) return "";
            string rest = words.Length > 2 ? words[2] : "";
            switch (words[0])
            {
                case "screen":
                    return Screen();
                case "key":
                    TouchScreenKeyboard keyboard = TouchScreenKeyboard.HostLastOpened;
                    if (keyboard == null) return "no keyboard open";
                    keyboard.text = line.Trim().Substring(3).Trim();
                    keyboard.status = TouchScreenKeyboard.Status.Done;
                    return "";
            }
            if (words.Length < 2) return "usage: " + words[0] + " PATH";
            GameObject target = Find(words[1]);
            if (target == null) return "no active object " + words[1];
            switch (words[0])
            {
                case "tap":
                    Button button = target.GetComponent<Button>();
                    if (button == null || !button.interactable) return "not a button that can be tapped: " + words[1];
                    button.onClick.Invoke();
                    return "";
                case "type":
                    target.GetComponent<InputField>().text = rest;
                    return "";
                case "toggle":
                    Toggle toggle = target.GetComponent<Toggle>();
                    toggle.isOn = rest == "" ? !toggle.isOn : rest == "on";
                    return "";
                case "drag":
                    // To the list's end: its scrollbars to 0 (the bottom), then the end-drag handlers of the nearest object
                    // that has any, from the target up, as the event system finds them.
                    foreach (Scrollbar bar in target.GetComponentsInChildren<Scrollbar>()) bar.value = 0;
                    for (Transform at = target.transform; at != null; at = at.parent)
                    {
                        IEndDragHandler[] handlers = at.gameObject.GetComponents<IEndDragHandler>();
                        foreach (IEndDragHandler handler in handlers) handler.OnEndDrag(new PointerEventData());
                        if (handlers.Length > 0) return "";
                    }
                    return "no end-drag handler at " + words[1];
                case "set":
                    Slider slider = target.GetComponent<Slider>();
                    if (slider != null) slider.value = float.Parse(rest);
                    else target.GetComponent<Dropdown>().value = int.Parse(rest);
                    return "";
                case "send":
                    // As the native side's UnitySendMessage: a method by name with one string argument.
                    string[] call = rest.Split(new[] { ' ' }, 2);
                    foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
                    {
                        MethodInfo method = behaviour.GetType().GetMethod(call[0], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                        if (method == null) continue;
                        method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { call.Length > 1 ? call[1] : "" });
                        return "";
                    }
                    return "no method " + call[0];
            }
            return "unknown command " + words[0];
        }

        // An active object by its path from a root ("Root/child/child"), or by the end of that path; "NAME#N" in it
        // picks the N-th (from 1, in screen order) of the objects the path up to there names ("item_room_list(Clone)#2/backgroud").
        public static GameObject Find(string path)
        {
            return Find(path, Host.Roots());
        }

        static GameObject Find(string path, IEnumerable<GameObject> roots)
        {
            int hash = path.IndexOf('#');
            int slash = hash < 0 ? -1 : path.IndexOf('/', hash);
            string head = hash < 0 ? path : path.Substring(0, hash);
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots) Walk(root, all);
            List<GameObject> found = all.FindAll(go => PathOf(go) == head || PathOf(go).EndsWith("/" + head));
            if (hash < 0) return found.Count > 0 ? found[0] : null;
            int n = int.Parse(slash < 0 ? path.Substring(hash + 1) : path.Substring(hash + 1, slash - hash - 1));
            if (n < 1 || n > found.Count) return null;
            return slash < 0 ? found[n - 1] : Find(found[n - 1].name + path.Substring(slash), new[] { found[n - 1] });
        }

        static void Walk(GameObject go, List<GameObject> all)
        {
            if (!go.activeInHierarchy) return;
            all.Add(go);
            foreach (Transform child in go.transform) Walk(child.gameObject, all);
        }

        public static string PathOf(GameObject go)
        {
            Transform parent = go.transform.parent;
            return parent == null ? go.name : PathOf(parent.gameObject) + "/" + go.name;
        }

        // The active objects that show something, with their texts, states and sprite names.
        public static string Screen()
        {
            StringBuilder screen = new StringBuilder();
            foreach (GameObject root in Host.Roots()) Print(root, screen);
            return screen.ToString();
        }

        static void Print(GameObject go, StringBuilder screen)
        {
            if (!go.activeInHierarchy) return;
            List<string> shown = new List<string>();
            Text text = go.GetComponent<Text>();
            if (text != null && !string.IsNullOrEmpty(text.text)) shown.Add("\"" + text.text + "\"");
            InputField input = go.GetComponent<InputField>();
            if (input != null) shown.Add("[input \"" + input.text + "\"]");
            Button button = go.GetComponent<Button>();
            if (button != null) shown.Add(button.interactable ? "[button]" : "[button, off]");
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null) shown.Add(toggle.isOn ? "[toggle on]" : "[toggle off]");
            Slider slider = go.GetComponent<Slider>();
            if (slider != null) shown.Add("[slider " + slider.value + "]");
            Image image = go.GetComponent<Image>();
            if (image != null) shown.Add(image.sprite != null ? "<" + image.sprite.name + ">" : "<image>");
            if (shown.Count > 0) screen.AppendLine(PathOf(go) + ": " + string.Join(" ", shown));
            foreach (Transform child in go.transform) Print(child.gameObject, screen);
        }
    }
}
