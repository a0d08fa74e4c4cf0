/*
 * Spawns a timed volley of Bullet copies at Jet_Pos, then swaps itself out for nextScene.
 */
using UnityEngine;
using System.Collections;

public class Cam1_Controller : MonoBehaviour
{
    public GameObject Bullet , Jet_Pos;
    public GameObject nextScene;

    int MissileCount = 0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Call_MissileFunc()
    {
        StartCoroutine(Fire_Missile());    
    }

    IEnumerator Fire_Missile()
    {
        MissileCount++;
        yield return new WaitForSeconds(1f);
        Instantiate(Bullet, Jet_Pos.transform.position, Jet_Pos.transform.rotation);

        // Passes chain one second apart until MissileCount reaches 3: a first call fires three
        // missiles, and later calls fire one each.
        if(MissileCount < 3)
        {
            StartCoroutine(Fire_Missile());
        }
    }

    public void OpenNext()
    {
        nextScene.SetActive(true);
        gameObject.SetActive(false);
    }
}
