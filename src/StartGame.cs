/*
 * Shows a start screen once per app run. On later loads the static enter flag makes the screen
 * destroy itself at once. The first time, it mutes go's audio until Enter unmutes it, runs
 * onallInit and sets the flag.
 */
using Assets.Plugins.JSDataSDK;
using UnityEngine;

public class StartGame : MonoBehaviour
{
    public static bool enter = false;

    public GameObject go;

    void Start()
    {
        
        if (StartGame.enter)
            Destroy(this.gameObject);
        else
            go.GetComponent<AudioSource>().mute = true;
    }

    public void Enter()
    {
        if (StartGame.enter==false)
        {
            Destroy(this.gameObject);
            go.GetComponent<AudioSource>().mute = false;
            JSData.inst.onallInit();
            StartGame.enter = true;
        }
    }
}
