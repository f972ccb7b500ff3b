// Plain stand-in for the NGUI UI kit: a grid that lays its active children out in rows.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    /// <summary>Cells in a row; 0 puts every child in one row.</summary>
    public int maxPerLine;

    /// <summary>Makes the next Update lay the children out, then turns itself off.</summary>
    public bool repositionNow;

    void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    /// <summary>Puts active child k at (column * cellWidth, -row * cellHeight, 0).</summary>
    public void Reposition()
    {
        var active = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.gameObject.activeSelf) active.Add(child);
        }
        for (int k = 0; k < active.Count; k++)
        {
            int column = maxPerLine > 0 ? k % maxPerLine : k;
            int row = maxPerLine > 0 ? k / maxPerLine : 0;
            active[k].localPosition = new Vector3(column * cellWidth, -row * cellHeight, 0);
        }
    }
}
