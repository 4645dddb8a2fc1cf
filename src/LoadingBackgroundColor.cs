using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Cycles a UITexture's colour toward randomly chosen colours from a fixed list of eight. After a
/// random delay of up to MaxInterval real seconds it picks the next target, and when disabled it
/// resets the texture to white.
/// </summary>
public class LoadingBackgroundColor : MonoBehaviour {

    public float MaxInterval = 1f;

    UITexture tex;
    
    Color currentColor;
    Color nextColor;

    List<Color> colors;

    float delay = 0;
    float lastTimeChangedColor = 0;
    
    void Start () {
        tex = GetComponent<UITexture>();

        currentColor = tex.color;
        
        colors = new List<Color>();
        colors.Add(Color.blue);
        colors.Add(Color.cyan);
        colors.Add(Color.green);
        colors.Add(Color.grey);
        colors.Add(Color.magenta);
        colors.Add(Color.red);
        colors.Add(Color.white);
        colors.Add(Color.yellow);

        NextColor();
	}
	
	void Update () {
        // With Time.deltaTime as the factor, each frame closes that fraction of the remaining gap.
        // At 60 fps that is about 1/60, so the colour eases toward the target without reaching it
        // exactly.
        currentColor = Color.Lerp(currentColor, nextColor, Time.deltaTime);

        // Real time since startup is used, so a Time.timeScale change does not stall the colour
        // changes.
        if (Time.realtimeSinceStartup > lastTimeChangedColor + delay)
            NextColor();

        tex.color = currentColor;
 	}

    void NextColor()
    {
        delay = Random.Range(0f, MaxInterval);
        lastTimeChangedColor = Time.realtimeSinceStartup;
        nextColor = GetRandomColor();
    }

    Color GetRandomColor()
    {
        // The upper bound is exclusive for integers, so every list entry can be picked.
        return colors[Random.Range(0, colors.Count)];
    }

    void OnDisable()
    {
        if (tex)
            tex.color = Color.white;
    }
}
