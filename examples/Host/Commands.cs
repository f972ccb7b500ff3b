/*
 * Turns one text command into input for the running game. Execute splits off the verb and acts
 * through SendMessage, Input, GUI, the device answer table, or Screen and Application settings,
 * and most verbs then run one EngineHost.Frame so the game reacts before the next command. Start
 * must come first, since it loads the scene the commands act on. The show verb prints the active
 * UI tree, score sheets and playing audio, and Roll sends the lane's trigger and collision
 * messages in the order a real roll would.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using EleckTek;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// The engine's part that a person drives: taps, keys, swipes, the lane's physics, device
    /// messages and answers, and a print of what the screen shows.
    /// </summary>
    public static class Commands
    {
        public const string Help =
            "click NAME | gui CAPTION | key escape | type NAME TEXT | swipe X1 Y1 X2 Y2 | roll PIN... | " +
            "message OBJECT METHOD [ARG] | device CLASS.METHOD VALUE | lang LANGUAGE | screen W H | " +
            "background on|off | cancel | wait SECONDS | show";

        /// <summary>Loads the first scene (build index 0, or the named one) and runs its first frame.</summary>
        public static void Start(string sceneName)
        {
            if (sceneName == null) SceneManager.LoadSceneAsync(0, LoadSceneMode.Single);
            else SceneManager.LoadScene(sceneName);
            EngineHost.Frame();
        }

        public static void Execute(string line)
        {
            // Empty entries are dropped, so repeated spaces count as one; a blank line does
            // nothing.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            // rest keeps the inner spacing of everything after the verb, so click and gui accept
            // names with spaces: 'click   Play Button ' gives 'Play Button'.
            string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : "";
            switch (words[0])
            {
                case "click":
                    // A name with no active object prints a notice and sends nothing;
                    // DontRequireReceiver lets objects without OnClick ignore the tap.
                    Find(rest)?.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    EngineHost.Frame();
                    break;
                case "gui":
                    GUI.Click(rest);
                    EngineHost.Frame();
                    break;
                case "key":
                    // Every key command presses Escape; the word after key is not read.
                    Input.PressKey(KeyCode.Escape);
                    EngineHost.Frame();
                    break;
                case "type":
                    // Only the second word names the object, and the words after it are rejoined
                    // with single spaces as the text; no frame runs.
                    UIInput input = Find(words[1])?.GetComponent<UIInput>();
                    if (input != null) input.text = string.Join(" ", words.Skip(2));
                    break;
                case "swipe":
                    // Invariant culture keeps '1.5' meaning the same everywhere. Press and release
                    // each get a frame, so the game sees a down and then an up: 'swipe 200 100 200
                    // 600' is a 500-unit drag up the y axis.
                    float[] p = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                    Input.Mouse(true, new Vector3(p[0], p[1], 0));
                    EngineHost.Frame();
                    Input.Mouse(false, new Vector3(p[2], p[3], 0));
                    EngineHost.Frame();
                    break;
                case "roll":
                    Roll(words.Skip(1).Select(int.Parse).ToList());
                    break;
                case "message":
                    // Words after METHOD are sent as one string; with none, the argument is null.
                    Find(words[1])?.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null, SendMessageOptions.DontRequireReceiver);
                    EngineHost.Frame();
                    break;
                case "device":
                    // The key is stored exactly as typed, so it must match the table's full key;
                    // no frame runs.
                    AndroidJNI.answers[words[1]] = words[2];
                    break;
                case "lang":
                    // Parsed ignoring case, so 'french' selects SystemLanguage.French; a name that
                    // isn't in the enum throws.
                    Application.systemLanguage = Enum.Parse<SystemLanguage>(words[1], true);
                    break;
                case "screen":
                    Screen.width = int.Parse(words[1]);
                    Screen.height = int.Parse(words[2]);
                    EngineHost.Frame();
                    break;
                case "background":
                    foreach (GameObject root in EngineHost.Roots)
                        root.BroadcastMessage("OnApplicationPause", words[1] == "on", SendMessageOptions.DontRequireReceiver);
                    EngineHost.Frame();
                    break;
                case "cancel":
                    FB.CancelNextDialog = true;
                    break;
                case "wait":
                    EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    foreach (GameObject root in EngineHost.Roots) Show(root);
                    foreach (AudioSource audio in EngineHost.ComponentsOf<AudioSource>().Where(a => a.isPlaying))
                        Console.WriteLine(audio.name + ": playing at volume " + audio.volume.ToString("0.00", CultureInfo.InvariantCulture));
                    break;
                default:
                    Console.WriteLine("commands: " + Help);
                    break;
            }
        }

        /// <summary>
        /// GameObject.Find sees only active objects, so controls inside hidden panels can't be
        /// reached; a miss prints a notice and returns null.
        /// </summary>
        static GameObject Find(string name)
        {
            GameObject go = GameObject.Find(name);
            if (go == null) Console.WriteLine("no active object named " + name);
            return go;
        }

        /// <summary>
        /// The lane's physics for the rolling ball: it leaves the camera cube, the pins with those
        /// numbers are hit and fall (tilted), the others stand, and it leaves the end cube.
        /// </summary>
        static void Roll(List<int> fallen)
        {
            GameObject ball = GameObject.Find("bowlingBall");
            // A roll needs the ball and a GestureScript reporting ballIsRolling; otherwise the
            // message points the user to swipe.
            if (ball == null || !GameObject.Find("CameraManager").GetComponent<GestureScript>().ballIsRolling)
            {
                Console.WriteLine("the ball is not rolling: swipe first");
                return;
            }
            Collider ballCollider = ball.GetComponent<Collider>();
            // Leaving the camera cube, the pin hits and leaving the end cube each get their own
            // frame, in the order the ball would reach them.
            GameObject.Find("CubeChangementCamera").SendMessage("OnTriggerExit", ballCollider);
            EngineHost.Frame();
            // Pins come from the current rack, and null entries are skipped. Each listed pin gets
            // a collision with the ball and is tipped 90 degrees about x.
            foreach (GameObject pin in MainCameraGame.instance.currentPins.GetComponent<PinManager>().pins)
                if (pin != null && fallen.Contains(pin.GetComponent<Pin>().pinNumber))
                {
                    pin.SendMessage("OnCollisionEnter", new Collision(ball));
                    pin.transform.rotation = Quaternion.Euler(90, 0, 0);
                }
            EngineHost.Frame();
            GameObject.Find("CubeColliderUnder").SendMessage("OnTriggerExit", ballCollider);
            EngineHost.Frame();
        }

        // One line per object whose active children show a label, sprite or texture, or are buttons.
        static void Show(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            // A score sheet is printed whole as one line, and its children aren't walked.
            if (go.GetComponent<UIScoreManager>() is UIScoreManager sheet)
            {
                Console.WriteLine(go.name + ": " + Sheet(sheet));
                return;
            }
            var shown = new List<string>();
            for (int i = 0; i < go.transform.childCount; i++)
            {
                string text = Describe(go.transform.GetChild(i).gameObject);
                if (text != null) shown.Add(text);
            }
            if (shown.Count > 0) Console.WriteLine(go.name + ": " + string.Join("  ", shown));
            for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject);
        }

        // A score sheet on one line: each frame's ball cells and running total, then the total.
        public static string Sheet(UIScoreManager sheet)
        {
            // Labels are fetched by field name through reflection, so each name built below must
            // be a public UILabel field of UIScoreManager.
            Func<string, string> cell = field => ((UILabel)typeof(UIScoreManager).GetField(field).GetValue(sheet)).text;
            var frames = new List<string>();
            for (int f = 1; f <= 10; f++)
            {
                string prefix = "LabelScore" + f.ToString("000");
                // Frame 3 reads LabelScore00301, LabelScore00302 and LabelScore003Total; only
                // frame 10 adds a third ball cell.
                string balls = cell(prefix + "01") + " " + cell(prefix + "02") + (f == 10 ? " " + cell(prefix + "03") : "");
                frames.Add(balls.Trim() + " =" + cell(prefix + "Total"));
            }
            return cell("LabelName") + Tint(sheet.LabelName.color) + " | " + string.Join(" | ", frames) + " | total " + cell("LabelScoreTotalTotal") + Tint(sheet.LabelScoreTotalTotal.color);
        }

        static string Describe(GameObject go)
        {
            if (!go.activeInHierarchy) return null;
            // Checks go label, sprite, texture, then a bare BoxCollider, which prints as a
            // bracketed button name; the first match wins.
            if (go.GetComponent<UILabel>() is UILabel label) return go.name + "=\"" + label.text + "\"" + Tint(label.color);
            if (go.GetComponent<UISprite>() is UISprite sprite) return go.name + "=sprite:" + sprite.spriteName + Tint(sprite.color);
            if (go.GetComponent<UITexture>() is UITexture texture)
                return go.name + "=texture:" + (texture.mainTexture == null ? "none" : texture.mainTexture.name) + (texture.alpha < 1 ? " alpha " + texture.alpha.ToString("0.00", CultureInfo.InvariantCulture) : "");
            return go.GetComponent<BoxCollider>() != null ? "[" + go.name + "]" : null;
        }

        static string Tint(Color c)
        {
            return c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : " " + c;
        }
    }
}
