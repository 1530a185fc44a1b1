/*
 * Counts elapsed seconds into TimeText, with tickDone letting only one tick coroutine run at a
 * time while timerStopped is false.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeShow : MonoBehaviour
{
    public Text TimeText;          // 텍스트 할당.
    public int count;
    bool tickDone, timerStopped;
    void Start()
    {
        tickDone = true;
        count = 0;
    }

    void Update()
    {
        if (tickDone == true && timerStopped == false)
        {
            StartCoroutine(TimeGame());      
        }
            
    }

    IEnumerator TimeGame()
    {
        tickDone = false;
        // The count rises before the wait, so the text reads 1 after the first second.
        count++; // 1 증가 
        yield return new WaitForSeconds(1f);        // 1초 마다
        TimeText.text = string.Empty + count;
        tickDone = true;
    }
}
