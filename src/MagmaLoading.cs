/*
 * Shows a splash screen that fades in three UI textures and then additively loads either the intro
 * scene or the main game scene, chosen from a launch counter kept in PlayerPrefs. Update polls the
 * load and fades the textures out once it completes, then the object destroys itself. The logo is
 * rescaled to the screen width.
 */
using UnityEngine;
using System.Collections;


	public class MagmaLoading : MonoBehaviour
	{
		public GameObject logoTexture;
		public GameObject backTopTexture;
		public GameObject backBottomTexture;
		public Camera cam;
		
		private AsyncOperation asyncOp;
		
		private int SceneToLoadIndex = 1;		
		public int MainGameSceneIndex = 2;
		public int IntroSceneIndex = 1;
		public int displayIntroSceneAfterXLaunch = 1;
		
		private string tmpScreenFingerPrint = "";

		private bool startedFadeOut = false;
		public float DURATION;


		void Awake()
		{
			checkScreenRotation();
		}
		
		void Start ()
		{
			Shader.WarmupAllShaders();
			
			// With the default threshold of 1, the first launch (stored count 0) loads the main
			// game scene and later launches load the intro scene.
			if(getlaunchCount() >= displayIntroSceneAfterXLaunch )
			{
				SceneToLoadIndex = IntroSceneIndex;
			}
			else
			{
				SceneToLoadIndex = MainGameSceneIndex;
			}
			
			// The counter is raised only after the choice, so the choice uses this launch's count
			// before the increment.
			launchCountIncrement();
			
			StartCoroutine(startFade(true));
			
		}
		
		private void launchCountIncrement()
		{
			PlayerPrefs.SetInt("ZALRIVIA_PreHomeCount" , getlaunchCount()+1);
			PlayerPrefs.Save();
		}
		
		private int getlaunchCount()
		{
			return PlayerPrefs.GetInt("ZALRIVIA_PreHomeCount" , 0);
		}

		void Update ()
		{
			checkScreenRotation();

			if(asyncOp != null && asyncOp.isDone && !startedFadeOut)
			{
				// Setting the flag first keeps the fade-out coroutine from starting again on later
				// frames.
				startedFadeOut = true;
				StartCoroutine(startFade(false));
			}
		}

		public IEnumerator startFade(bool fadeIn)
		{
			float timeStart = Time.time;

			while (Time.time < timeStart + DURATION)
			{
				float percent = ((Time.time - timeStart) / DURATION);
				backTopTexture.GetComponent<UITexture>().alpha = fadeIn? percent : ((1.0f) - percent);
				logoTexture.GetComponent<UITexture>().alpha    = fadeIn? percent : ((1.0f) - percent);
				backBottomTexture.GetComponent<UITexture>().alpha    = fadeIn? percent : ((1.0f) - percent);
				
				yield return null;
			}
			
			cam.clearFlags = CameraClearFlags.Depth;
			
			if( fadeIn )
			{
				// Loading starts only after the fade-in ends; Update then watches asyncOp.
				asyncOp = Application.LoadLevelAdditiveAsync(SceneToLoadIndex);
				
			}
			else
			{
				Destroy(this.gameObject);
			}
		}
		
		public void checkScreenRotation()
		{
			if(tmpScreenFingerPrint != Screen.width.ToString() + "/" + Screen.height.ToString() )
			{
				float pixSizAdj = this.GetComponent<UIRoot>().pixelSizeAdjustment;
				// Keeps a 620:200 ratio to the adjusted width, e.g. width 620 at adjustment 1
				// gives height 200.
				float height_file = (((float)Screen.width * pixSizAdj) / 620.0f) * 200.0f;
				
				bool isLandScape =  Screen.width > Screen.height;
				
				if(isLandScape )
				{
					logoTexture.transform.localScale = new Vector3( (int)((float)Screen.width * pixSizAdj) , (int)height_file, 10 );
				}
				else
				{
					logoTexture.transform.localScale = new Vector3( (int)((float)Screen.width * pixSizAdj) , (int)height_file, 10 );
				}
				
			}
			
		}
		
}
