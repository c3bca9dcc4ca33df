using UnityEngine;
using System.Collections;

/// <summary>
/// Hands ShrinkHealthBar to VehicleControl as its HealthBar delegate. Each run waits 2 s and then
/// shrinks the bar by 0.09.
/// </summary>
public class GangsterHeathBar : MonoBehaviour {

    UnityEngine.UI.Scrollbar scrollBar;
    void Start()
    {
        scrollBar = transform.GetComponent<UnityEngine.UI.Scrollbar>();
        VehicleControl.Hb =ShrinkHealthBar;
        delay = new WaitForSeconds(2);
    }

    WaitForSeconds delay;

    IEnumerator ShrinkHealthBar(float time)
    {
        yield return delay;
        scrollBar.size = scrollBar.size - .09f;

        // Below 0.07 it reports a civilian killed. Starting from 1.0, the eleventh hit leaves
        // 0.01. The isGameover check stops repeat reports.
        if ((scrollBar.size <0.07f) && !GameController.isGameover)
        {
            GameObject.Find("Main Camera").GetComponent<GameController>().GameOverMessage(3);
        }

    }
}
