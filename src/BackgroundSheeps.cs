/*
 * Holds editor-assigned sheep objects, reached through a static reference set by whichever
 * instance wakes last.
 */
using UnityEngine;
using System.Collections.Generic;
public class BackgroundSheeps : MonoBehaviour {

    #region SINGLETON PATTERN
    public static BackgroundSheeps Instance;
    // Use this for initialization
    void Awake(){
        Instance = this;
    }
    #endregion

    public List<GameObject> sleepySheeps;
}
