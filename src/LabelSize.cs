/*
 * Keeps a UILabel's wrap width and height equal to the target's scale minus the border on both
 * sides, recomputed on start, enable and each orientation event.
 */
using UnityEngine;
using System.Collections;

public class LabelSize : MonoBehaviour {
	
	public Transform target;
	public int border = 0;
	
	void Awake()
	{
	}
	
	private void orientationChange(Orientation o)
	{
		Debug.Log("LabelSize : orientationChange");
		
		Resize();
	}
	
	// Use this for initialization
	void Start () {
	
		Resize();
	}
	
	private void OnEnable()
	{
		FacebookManager.Instance.OnOrientationChange += orientationChange;
		
		orientationChange(FacebookManager.Instance.currentOrientation);
	}
	
	private void OnDisable()
	{
		FacebookManager.Instance.OnOrientationChange -= orientationChange;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void Resize()
	{
		StartCoroutine(resizeAfterEndFrame());
	}
	
	private IEnumerator resizeAfterEndFrame()
	{
		// The label is sized only after a short delay rather than in the same frame.
		yield return new WaitForSeconds(0.01F);
		
		// A 300-wide target with border 10 gives a lineWidth of 280.
		GetComponent<UILabel>().lineWidth = (int) target.transform.localScale.x - (border * 2);
		GetComponent<UILabel>().lineHeight = (int) target.transform.localScale.y - (border * 2);
	}
}
