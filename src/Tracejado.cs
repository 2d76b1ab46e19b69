/*
 * Scrolls a dashed trail texture that repeats once per unit of trail height, at 2.5 repeats per
 * second.
 */
using UnityEngine;

public class Tracejado : MonoBehaviour {
    public TrailRenderer trail;

    void Update()
    {
        trail.material.SetTextureScale("_MainTex", new Vector2(trail.bounds.size.y, 1f));
        trail.material.SetTextureOffset("_MainTex", new Vector2(-Time.time * 2.5f, 0));
    }
}
