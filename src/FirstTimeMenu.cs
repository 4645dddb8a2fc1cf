/*
 * On its first frame, clears the first-time and multiplayer flags on Glob.instanse.
 */
using UnityEngine;

public class FirstTimeMenu : MonoBehaviour
{
    void Start()
    {
        Glob.instanse.firsttime = false;
        Glob.instanse.isMulti = false;
    }
    void Update()
    {
        
    }
}
