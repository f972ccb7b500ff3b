/*
 * Builds a leaderboard list from app scores fetched through FacebookPlugin each time the object is
 * enabled, showing a loading state until the fetch ends. Score rows reuse the ItemLeaderboard
 * children already under the grid, instantiate the prefab for extra rows and destroy leftovers, so
 * ItemList always mirrors the grid's rows. After a fetch and on each orientation event, a
 * coroutine waits for the frame to end, sets the grid to one or two columns, resizes every row,
 * repositions the grid and refits the panel's clipping. The coroutineRunnig flag lets only one
 * such relayout run at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GenerateLeaderboard : MonoBehaviour {
	
	public GameObject itemPrebab;
	
	public UIGrid grid;
	
	public Transform background;
	
	private List<ItemLeaderboard> ItemList = new List<ItemLeaderboard>();
	
	private bool coroutineRunnig = false;
	
	private void Awake()
	{
		// Collects rows already placed under the grid so the first score results reuse them before
		// any prefab is instantiated.
		for(int i = 0; i < grid.transform.childCount; i++)
		{
			ItemList.Add(grid.transform.GetChild(i).GetComponent<ItemLeaderboard>());	
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	private void showLoading()
	{	
		FacebookManager.Instance.showLoading();
		
		grid.gameObject.SetActive(false);
	}
	
	private void hideLoading()
	{
		FacebookManager.Instance.hideLoading();
		
		grid.gameObject.SetActive(true);
	}
	
	private void OnEnable()
	{
		FacebookManager.Instance.OnOrientationChange += orientationChange;
		
		Generate();
	}
	
	private void OnDisable()
	{
		FacebookManager.Instance.OnOrientationChange -= orientationChange;
		// Disabling stops a pending resize, so the next change must not be dropped.
		coroutineRunnig = false;
	}
	
	private void ResetClipping()
	{
		// The clip rect is set from the background's scale with a 10-unit width and 150-unit
		// height margin and a zero vertical offset, then the grid is pulled back inside it.
		var clipping = GetComponent<UIPanel>().clipRange;
		clipping.y = 0;
		clipping.z = background.localScale.x-10;
		clipping.w = background.localScale.y-150;
		
		GetComponent<UIPanel>().clipRange = clipping;
		
		GetComponent<UIPanel>().ConstrainTargetToBounds(grid.transform, true);
		
		transform.localPosition = Vector3.zero;
	}
	
	private void orientationChange(Orientation o)
	{
		// Unknow orientation leaves the current layout untouched.
		if(o == Orientation.Unknow)	return;
		
		Debug.Log("GenerateLeaderborad : orientationChange : " + o);
		
		StartCoroutine(WaitFrameOrentation(o));
	}
	
	private IEnumerator WaitFrameOrentation(Orientation o)
	{
		// A change arriving while a relayout is pending is dropped, not queued.
		if(coroutineRunnig)
			yield break;
		
		coroutineRunnig = true;
		
		yield return new WaitForEndOfFrame();
		
		float size = 0;
		if(o == Orientation.Landscape)
		{
			// Landscape splits the background into two columns; with background width 1000 the
			// cell is (int)970/2f = 485 and rows get 475.
			grid.cellWidth = ((int) (background.localScale.x-30))/2f;
			grid.maxPerLine = 2;
		
			size = grid.cellWidth-10;
		}
		else if(o == Orientation.Portrait)
		{
			// Portrait uses one column; with width 1000 the cell is 985 and rows get 975.
			grid.cellWidth = (int) background.localScale.x-15;
			grid.maxPerLine = 1;
		
			size = grid.cellWidth-10;
		}
		
		Debug.Log("size : " + size);
		
		for(int i = 0; i < ItemList.Count; i++)
		{
			ItemList[i].Resize(size);
		}
		
		// Waiting another frame lets the resized rows settle before the grid positions them and
		// the clipping is refit.
		yield return new WaitForEndOfFrame();
		
		grid.Reposition();
		
		ResetClipping();
			
		coroutineRunnig = false;
	}
	
	public void Generate()
	{
		showLoading();

		FacebookPlugin.Instance.getAllAppScore(getScoreSuccess, getScoreFail);
	}
	
	private void getScoreSuccess(string[] ids, string[] names, int[] scores)
	{		
		// Assumes names and scores hold at least as many entries as ids.
		for(int i = 0; i < ids.Length; i++)
		{
			ItemLeaderboard item;
			
			if(ItemList.Count > i)
			{
				item = ItemList[i];
			}
			else
			{
				GameObject itemObject = (GameObject) Instantiate(itemPrebab);
				item = itemObject.GetComponent<ItemLeaderboard>();
				ItemList.Add(item);
			}
			
			item.gameObject.name = names[i];
			// Reparenting under the grid and resetting the scale lets prefab rows take the grid's
			// layout at unit scale.
			item.transform.parent = grid.transform;
			item.transform.localScale = Vector3.one;
				
			item.Init(ids[i],names[i],i,scores[i]);
		}
		
		// Items left from a longer earlier list go.
		for(int i = ItemList.Count - 1; i >= ids.Length; i--)
		{
			Destroy(ItemList[i].gameObject);
			ItemList.RemoveAt(i);
		}
		
		// Applies the current orientation's layout to the rebuilt rows.
		orientationChange(FacebookManager.Instance.currentOrientation);
		
		hideLoading();
	}
	
	/// <summary>
	/// On failure the leaderboard is closed and the error text shown as a message.
	/// </summary>
	private void getScoreFail(string e)
	{
		hideLoading();
		
		FacebookManager.Instance.hideLeaderboard ();
		
		FacebookManager.Instance.showMsg ( e);
	}
}
