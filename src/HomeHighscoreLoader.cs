using UnityEngine;
using System.Collections.Generic;
using System;




public class HomeHighscoreLoader : MonoBehaviour {

	
	public UIGrid grid;
	public GameObject itemGridPrefab;

	List<GameObject> items;


	// Use this for initialization
	void Start () 
	{
		// Opening the panel before Start has already made the list.
		if(items == null)
			items = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Rebuilds the list each time it opens: old rows are destroyed, then exactly 20 rows are made,
	/// real scores first and "---" rows after them.
	/// </summary>
	public void loadHighScores()
	{
		// Items is null until Start runs, so a call that comes before Start creates the list here.
		if(items != null)
		{
			if(items.Count > 0)
			{
				for (int i = 0; i < items.Count; i++) 
				{
					Destroy(items[i]);
				}
				
				items.Clear();
			}

		}
		else
		{
			items = new List<GameObject>();
		}


		// Row numbers come from the list order, so this list must already be sorted best first.
		List<ScoreTop> scores = HighScoreManager._instance.GetHighScore();
		
		for(int i = 0; i< scores.Count; i++)
		{
			// Instanciate a new player item
			GameObject go = (GameObject)Instantiate(itemGridPrefab);
			
			// Get ItemPlayerLabels script from this prefab
			ItemHighScore itemPlayer = go.GetComponent<ItemHighScore>();

			// Set the item datas to display
			if(scores[i]!=null)
				itemPlayer.setHighscoreItem(i+1, scores[i].name, scores[i].score, scores[i].date);
			
			
			itemPlayer.transform.parent = grid.transform; //to add this score to the right place on screen (through UIGrid)
			
			
			//Try to fix scale error after adding to grid
			itemPlayer.transform.localScale = new Vector3(1f,1f,1f);

			// Rename the game object
			itemPlayer.name = "itmHighScore" + Common.int2String0000(i);
			
			// Add the item to list
			items.Add(go);
		}

		// Example: with 7 scores, filler rows get places 8 to 20, making 13 empty rows. With more
		// than 20 scores no filler is made and every score is shown.
		if(scores.Count < 20)
		{
			for(int i = scores.Count + 1; i < 21; i++)
			{
				GameObject go = (GameObject)Instantiate(itemGridPrefab);
				ItemHighScore itemPlayer = go.GetComponent<ItemHighScore>();
				
				// A score of -1 tells ItemHighScore to show "---" in place of a number.
				itemPlayer.setHighscoreItem(i, "---", -1, string.Empty);
				itemPlayer.transform.parent = grid.transform; //to add this score to the right place on screen (through UIGrid)
				
				//Try to fix scale error after adding to grid
				itemPlayer.transform.localScale = new Vector3(1f,1f,1f);
				
				// Rename the game object
				itemPlayer.name = "itmHighScore" + Common.int2String0000(i);
				
				// Add the item to list
				items.Add(go);
			}


		}

		
		// Asks UIGrid to place the new children again; without this the rows keep their spawn
		// positions.
		grid.repositionNow = true;
	}

}
