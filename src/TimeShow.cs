using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TimeShow : MonoBehaviour
{
    public Text TimeText;          // 텍스트 할당.
    public int count;
    bool chk1, chk2;
    void Start()
    {
        chk1 = true;
        count = 0;
    }

    void Update()
    {
        if (chk1 == true && chk2 == false)
        {
            StartCoroutine(TimeGame());      
        }
            
    }

    IEnumerator TimeGame()
    {
        // Cleared before the wait so Update starts no second TimeGame meanwhile.
        chk1 = false;
        count++; // 1 증가 
        yield return new WaitForSeconds(1f);        // 1초 마다
        // First shown value is 1, one second in.
        TimeText.text = string.Empty + count;
        chk1 = true;
    }
}
