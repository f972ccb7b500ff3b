/*
 * Shows a promoted app as a clickable icon. Enabling the object resets getTryCount and feeds
 * "NOAPPOFDAY" to AppOfTheDayReady, which waits a second and asks AndroidPlugin.Zalrivia for an
 * entry; a reply of four '§'-separated fields sets the icon and click URLs directly. After more
 * than 20 empty answers, getIcon builds a candidate list from the file saved in persistentDataPath
 * or the bundled appofdayios resource, drops ignored package names, picks one by weight and loads
 * its icon, while a fresh list is downloaded to that file for later runs. Icon loading either sets
 * spriteButton's texture and notifies target, or hides the whole object.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class AppOfTheDay : MonoBehaviour
{
    /// <summary>
    /// Candidates parsed by getIcon; rebuilt on each pass that gets past its guards.
    /// </summary>
    public List<AppOfTheDayItem> lstIOS;
    /// <summary>
    /// Entry picked by the weighted draw in getIcon; its Icon is the URL loaded into spriteButton.
    /// </summary>
    public AppOfTheDayItem currentAppOfDayIos;
    public UITexture spriteButton;
    /// <summary>
    /// Set once getIcon has picked an entry; later getIcon calls then return at once.
    /// </summary>
    public bool succesLoad;
    /// <summary>
    /// Package names removed from lstIOS before the draw, compared by exact string equality.
    /// </summary>
    public List<string> listIgnorePackageName = new List<string>();
    /// <summary>
    /// When both target and callback are set, a successful icon load sends callback as a message to
    /// target.
    /// </summary>
    public GameObject target;
    public string callback;
    /// <summary>
    /// Counts attempts for both the plugin retry loop and getIcon; OnEnable zeroes it.
    /// </summary>
    private int getTryCount;


    /// <summary>
    /// One candidate line; WeightStart and WeightEnd stay 0 until getIcon lays out the cumulative
    /// ranges.
    /// </summary>
    public class AppOfTheDayItem
    {
        private string _icon;
        private string _packageName;
        private string _appName;
        private string _appStoreID;
        private int _weight;
        private int _weightStart;
        private int _weightEnd;
        
        public AppOfTheDayItem (string icon, string packageName, string appName, string appStoreID, int weigth)
        {
            _icon = icon;
            _packageName = packageName;
            _appName = appName;
            _appStoreID = appStoreID;
            _weight = weigth;
        }

        public string Icon {
            get { return _icon; }
            set { _icon = value; }
        }

        public string PackageName {
            get { return _packageName; }
            set { _packageName = value; }
        }

        public string AppName {
            get { return _appName; }
            set { _appName = value; }
        }

        public string AppStoreID {
            get { return _appStoreID; }
            set { _appStoreID = value; }
        }

        public int Weight {
            get { return _weight; }
            set { _weight = value; }
        }

        public int WeightStart { 
            get { return _weightStart; }
            set { _weightStart = value; }
        }

        public int WeightEnd { 
            get { return _weightEnd; }
            set { _weightEnd = value; }
        }
        
    }
    /// <summary>
    /// Set only by getIcon; a second object that reaches getIcon while another is registered
    /// destroys itself and its GameObject.
    /// </summary>
    private static AppOfTheDay instance = null;

    public static AppOfTheDay Instance {
        get { return instance; }
    }

    /// <summary>
    /// Filled only by AppOfTheDayReady; getIcon does not touch them, so after a list-based pick
    /// url2click stays empty and OnClick does nothing unless an earlier reply set it.
    /// </summary>
    string url = string.Empty;
    string url2click = string.Empty;
    string idAppOfDay = string.Empty;
    
    // Use this for initialization
    
    void Start ()
    {
    }

    /// <summary>
    /// Handles a plugin reply. "NOAPPOFDAY" schedules another request; anything else is split on
    /// '§' and used only when it yields exactly four parts, the first ignored, then icon URL, click
    /// id and click URL. For example "x§u§7§c" loads icon u and stores id 7 and link c. Any other
    /// part count is dropped with no retry.
    /// </summary>
    public void AppOfTheDayReady (string AppOfDayParams)
    {
        if (AppOfDayParams == "NOAPPOFDAY") {
            StartCoroutine (askAppOfDayAgain ());
        } else {
            string[] split = AppOfDayParams.Split ("§".ToCharArray ());
            if (split.Length == 4) {
                url = split [1];
                idAppOfDay = split [2];
                url2click = split [3];
                StartCoroutine (loadAppOfTheDayIcon (url));
                gameObject.SetActiveRecursively (true);
            }
        }
    }
    
    /// <summary>
    /// Waits one second before the next request so the plugin is not asked every frame; each pass
    /// counts one attempt.
    /// </summary>
    IEnumerator askAppOfDayAgain ()
    {
        yield return new WaitForSeconds (1.0f);
        getTryCount++;
        // After more than 20 attempts the counter resets and the cached or bundled list is used
        // instead. The counter is shared with getIcon and reset by OnEnable.
        if (getTryCount > 20) {
            getTryCount = 0;
            getIcon (false);
        } else {
            AndroidPlugin.Zalrivia.sendAppOfTheDay ();
        }
    }
    
    /// <summary>
    /// Builds the candidate list and draws from it; forceLocal skips the saved file and reads the
    /// bundled resource.
    /// </summary>
    private void getIcon (bool forceLocal)
    {
        // Caps passes per cycle: starting from 0, the first call makes 1 and a forced-local retry
        // makes 2; any third call makes 3 and returns.
        getTryCount++;
        if (getTryCount > 2) {
            return;
        }
        if (succesLoad) {
            return;
        }
        if (instance != null && instance != this) {
            Destroy (this);
            Destroy (this.gameObject);
            return;
        }
        
        instance = this;
        DontDestroyOnLoad (this);
        
        lstIOS = new List<AppOfTheDayItem> ();
        // Saved file lines are packageName;appName;appStoreID;icon;weight, with int.Parse reading
        // the weight; lines with any other field count are skipped.
        if (System.IO.File.Exists (Application.persistentDataPath + "/appofdayios") && !forceLocal) {
            string txt = System.IO.File.ReadAllText (Application.persistentDataPath + "/appofdayios");
            string[] allLines = txt.Split ("\n".ToCharArray ());
            // A file of fewer than three '\n'-separated pieces, or one that yields no usable line,
            // is deleted and the bundled resource is read instead through a forceLocal call.
            if (allLines.Length < 3) {
                System.IO.File.Delete (Application.persistentDataPath + "/appofdayios");
                getIcon (true);
                return;
            }
            for (int i = 0; i < allLines.Length; i++) {
                if (allLines [i] != string.Empty) {
                    string[] item = allLines [i].Split (";".ToCharArray ());
                    if (item.Length == 5) {
                        lstIOS.Add (new AppOfTheDayItem (item [3], item [0], item [1], item [2], int.Parse (item [4])));
                    }
                }
            }
            if (lstIOS.Count == 0) {
                System.IO.File.Delete (Application.persistentDataPath + "/appofdayios");
                getIcon (true);
                return;
            }
        } else {
            // The bundled fallback uses the same five-field line format.
            TextAsset asset = (TextAsset)Resources.Load ("appofdayios", typeof(TextAsset));
            string[] allLines = asset.text.Split ("\n".ToCharArray ());
            for (int i = 0; i < allLines.Length; i++) {
                if (allLines [i] != string.Empty) {
                    string[] item = allLines [i].Split (";".ToCharArray ());
                    if (item.Length == 5) {
                        lstIOS.Add (new AppOfTheDayItem (item [3], item [0], item [1], item [2], int.Parse (item [4])));
                    }
                }
            }
        }
        
        if (listIgnorePackageName.Count != 0) {
            // Walks backwards so RemoveAt does not shift entries that are still to be checked.
            for (int i = lstIOS.Count - 1; i >= 0; i--) {
                for (int j = 0; j < listIgnorePackageName.Count; j++) {
                    if (lstIOS [i].PackageName == listIgnorePackageName [j]) {
                        lstIOS.RemoveAt (i);
                        break;
                    }
                }
            }
        }
        // Gives each item the range WeightStart to WeightEnd, back to back. For weights 3, 5, 2
        // the ranges are [0,3], [3,8], [8,10] and w is 10.
        int w = 0;
        for (int i = 0; i < lstIOS.Count; i++) {
            lstIOS [i].WeightStart = w;
            w += lstIOS [i].Weight;
            lstIOS [i].WeightEnd = w;
        }
        
        // Random.Range with ints excludes the max, so the draw is 1..w. The first range holding it
        // wins, so shared ends go to the earlier item: 1–3 pick the first, 4–8 the second, 9–10
        // the third, matching weights 3, 5, 2.
        int random = Random.Range (0, w) + 1;
        
        
        for (int i = 0; i < lstIOS.Count; i++) {
            if (lstIOS [i].WeightStart <= random && lstIOS [i].WeightEnd >= random) {
                currentAppOfDayIos = lstIOS [i];
                break;
            }
        } 
        // No range holds the draw when, for example, every weight is zero: each range is 0 to 0
        // while the draw is at least 1. A uniform pick is then used.
        if (currentAppOfDayIos == null) {
            Debug.LogWarning ("App Of The Day Empty with Weight Method !");
            currentAppOfDayIos = lstIOS [Random.Range (0, lstIOS.Count)];
        }
        
        StartCoroutine (loadAppOfTheDayIcon (currentAppOfDayIos.Icon));
        // The download only refreshes the saved file; this pass has already drawn from the older
        // list.
        StartCoroutine (loadAppListFromWeb ());
        succesLoad = true;
    }
    
    /// <summary>
    /// Each enable restarts the request cycle from zero attempts.
    /// </summary>
    void OnEnable ()
    {
        getTryCount = 0;
        AppOfTheDayReady ("NOAPPOFDAY");
    }
    
    void OnClick ()
    {
        // The literal string "null" counts as no link; a click is logged with idAppOfDay before
        // the URL opens.
        if (url2click != string.Empty && url2click != "null") {
            AndroidPlugin.Zalrivia.logAppOfDayClick (idAppOfDay);
            Application.OpenURL (url2click);
        }
    }
    
    // Update is called once per frame
    void Update ()
    {
    }
    
    IEnumerator loadAppListFromWeb ()
    {
        // Overwrites the saved list only when the request finished without error.
        WWW www = new WWW ("http://api.vendor.example/ios/appofdayios.txt");
        yield return www;
        if (www.error == null) {
            System.IO.File.WriteAllText (Application.persistentDataPath + "/appofdayios", www.text);
        }
    }

    
    /// <summary>
    /// On success the icon is shown and the callback sent with DontRequireReceiver, so a target
    /// without that method raises no error. On failure the object and all its children are
    /// deactivated.
    /// </summary>
    IEnumerator loadAppOfTheDayIcon (string url)
    {
        WWW www = new WWW (url);
        yield return www;
        if (www.error == null) {
            spriteButton.mainTexture = www.texture;
            if (target != null && !string.IsNullOrEmpty(callback)) {
                target.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
            }
        } else {
            gameObject.SetActiveRecursively (false);
        }
    }
}
