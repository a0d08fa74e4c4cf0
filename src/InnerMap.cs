/*
 * Reports the inner map's radius as half the shorter side of its RectTransform, read through a
 * component reference that is looked up once and then cached.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour
{
    RectTransform _innerMapRect;
    public float getMapRadius()
    {
        // GetLocalCorners gives corners relative to the pivot; with a centred pivot, corner 0 is
        // (-w/2, -h/2), so a 200x100 rect gives a radius of 50.
        Vector3[] corners = new Vector3[4];
        InnerMapRect.GetLocalCorners(corners);
        float radius;
        if (Mathf.Abs(corners[0].x) < Mathf.Abs(corners[0].y))
        {
            radius = Mathf.Abs(corners[0].x);
        }
        else
        {
            radius = Mathf.Abs(corners[0].y);
        }
        return radius;
    }

    public RectTransform InnerMapRect
    {
        get
        {
            if (!_innerMapRect)
            {
                _innerMapRect = GetComponent<RectTransform>();
            }
            return _innerMapRect;
        }
    }
}
