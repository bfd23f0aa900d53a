/*
 * Starts the ad networks in Awake, then loads the main menu scene two seconds after Start.
 */
using System.Collections;
using UnityEngine;


public class UISplashScreen : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        AdNetwork.loadAdNetwork();
        AdNetworkID_Android.InitializeUnityAds(false);
    }

    void Start()
    {
        StartCoroutine(NextScene(2.0f));
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator NextScene(float waitTime)
    {
        Debug.Log("I am in this method");
        // WaitForSeconds counts scaled time, so this wait only ends while Time.timeScale is above
        // zero.
        yield return new WaitForSeconds(waitTime);

        Application.LoadLevel("UIMainMenu");
    }
}
