// Working replacement for EZReplayManager: records marked objects and plays them back.
// Position and rotation of the marked objects and their children are captured each frame and set
// back one recorded frame per engine frame.
using System.Collections.Generic;
using UnityEngine;

public class EZReplayManager : MonoBehaviour
{
    const int ModeLive = 0;
    const int ModeRecording = 1;
    const int ModeReplay = 2;

    public static EZReplayManager singleton;

    struct State
    {
        public Transform transform;
        public Vector3 position;
        public Quaternion rotation;
    }

    readonly List<GameObject> marked = new List<GameObject>();
    readonly List<List<State>> frames = new List<List<State>>();
    List<State> liveState;
    int mode = ModeLive;
    bool playing;
    int nextFrame;
    bool backwards;
    bool exitOnFinished;
    int lastShownFrame = -1;

    void Awake()
    {
        singleton = this;
    }

    static bool Live
    {
        get { return singleton != null; }
    }

    /// <summary>Adds the object, with all its children, to what the next recording captures.</summary>
    public static void mark4Recording(GameObject go)
    {
        if (!Live || go == null) return;
        singleton.marked.RemoveAll(m => m == null);
        if (!singleton.marked.Contains(go)) singleton.marked.Add(go);
    }

    /// <summary>Starts a new recording: every frame from now on is captured (mode 1).</summary>
    public static void record()
    {
        if (!Live) return;
        singleton.EndReplay();
        singleton.frames.Clear();
        singleton.mode = ModeRecording;
    }

    /// <summary>
    /// Plays the recording back from startFrame (mode 2), one recorded frame per engine frame,
    /// then puts back the live state taken now; with exitOnFinished it then switches to mode 0.
    /// showFirstFrameNow sets the first frame within this call; backwards plays towards the first
    /// recorded frame, from startFrame or, when that is 0, from the last. It never finishes
    /// within this call.
    /// </summary>
    public static void play(int startFrame, bool showFirstFrameNow, bool backwards, bool exitOnFinished)
    {
        if (!Live) return;
        EZReplayManager m = singleton;
        m.EndReplay();
        m.liveState = m.Capture();
        m.mode = ModeReplay;
        m.playing = true;
        m.backwards = backwards;
        m.exitOnFinished = exitOnFinished;
        m.nextFrame = backwards && startFrame <= 0 ? m.frames.Count - 1 : startFrame;
        if (showFirstFrameNow && m.nextFrame >= 0 && m.nextFrame < m.frames.Count) m.ShowNextFrame();
    }

    /// <summary>Ends a playback, putting back the live state, or ends a recording; back to mode 0.</summary>
    public static void stop()
    {
        if (!Live) return;
        singleton.EndReplay();
        singleton.mode = ModeLive;
    }

    /// <summary>0 ends any recording or playback and forgets the marks and frames; 1 records; 2 plays.</summary>
    public static void switchModeTo(int newMode)
    {
        if (!Live) return;
        if (newMode == ModeRecording) record();
        else if (newMode == ModeReplay) play(0, true, false, false);
        else
        {
            stop();
            singleton.marked.Clear();
            singleton.frames.Clear();
        }
    }

    /// <summary>0 live, 1 recording, 2 replay; 0 when there is no replay manager.</summary>
    public static int getCurrentMode()
    {
        return Live ? singleton.mode : ModeLive;
    }

    void LateUpdate()
    {
        if (mode == ModeRecording) frames.Add(Capture());
        else if (mode == ModeReplay && playing && lastShownFrame != EngineHost.frameCount)
        {
            if (nextFrame >= 0 && nextFrame < frames.Count) ShowNextFrame();
            else
            {
                EndReplay();
                if (exitOnFinished) mode = ModeLive;
            }
        }
    }

    void ShowNextFrame()
    {
        Apply(frames[nextFrame]);
        nextFrame += backwards ? -1 : 1;
        lastShownFrame = EngineHost.frameCount;
    }

    /// <summary>Stops a running playback and puts the live state back.</summary>
    void EndReplay()
    {
        if (!playing) return;
        playing = false;
        Apply(liveState);
        liveState = null;
    }

    List<State> Capture()
    {
        var states = new List<State>();
        foreach (GameObject go in marked)
            if (go != null) CaptureTree(go.transform, states);
        return states;
    }

    static void CaptureTree(Transform t, List<State> states)
    {
        states.Add(new State { transform = t, position = t.position, rotation = t.rotation });
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child != null) CaptureTree(child, states);
        }
    }

    static void Apply(List<State> states)
    {
        foreach (State s in states)
        {
            if (s.transform == null) continue;
            s.transform.position = s.position;
            s.transform.rotation = s.rotation;
        }
    }
}
