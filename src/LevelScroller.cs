/*
 * Moves a row of UI cards between fixed slots with LeanTween. RightMove and LeftMove shift
 * CurrentIndex by one, then every card is tweened to the slot that matches its offset from that
 * index, or off screen if it lies before it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScroller : MonoBehaviour
{

    public RectTransform[] ContentList;
    public Vector3[] MoveLeft;
    public Vector3[] MoveRight;
    public Vector3 MoveOut;

    public Vector3 Scale1;
    public Vector3 scale2;
    public Vector3 scale3;

    public int CurrentIndex;
    public int PageChangeTime = 1;

    // Use this for initialization
    void Start()
    {

    }

    private void Scroller(RectTransform transform, int index)
    {

        // The offset index - CurrentIndex picks the slot, and negative offsets go to MoveOut; with
        // CurrentIndex 2, card 3 has offset 1 and takes MoveLeft[1] and scale2.
        if (index - CurrentIndex < 0)
        {
            LeanTween.move(transform, MoveOut, 0.25f);
        }
        else if (index - CurrentIndex < ContentList.Length)
        {
            // MoveLeft needs an entry for every offset that can be reached, and only offsets 0 to
            // 2 get a scale tween.
            LeanTween.move(transform, MoveLeft[index - CurrentIndex], 0.25f);
            if (index - CurrentIndex == 0)
            {
                ScaleRect(transform, Scale1);
            }
            else if (index - CurrentIndex == 1)
            {
                ScaleRect(transform, scale2);
            }
            else if (index - CurrentIndex == 2)
            {
                ScaleRect(transform, scale3);
            }
        }
    }
    public void RightMove()
    {
        if (CurrentIndex > 0)
        {
            CurrentIndex--;
            Debug.Log("Right = " + CurrentIndex);
        }

        for (int i = (ContentList.Length - 1); i >= 0; i--)
        {

            Scroller(ContentList[i], i);
        }

    }
    public void LeftMove()
    {
        // CurrentIndex stops at Length - 2, so with 5 cards it reaches at most 3, leaving cards at
        // offsets 0 and 1.
        if (CurrentIndex < (ContentList.Length - 2))
        {
            CurrentIndex++;
            Debug.Log("Left = " + CurrentIndex);
        }
        for (int i = 0; i < ContentList.Length; i++)
        {

            Scroller(ContentList[i], i);
        }
    }

    private void ScaleRect(RectTransform transform, Vector3 scaleVector)
    {
        LeanTween.scale(transform, scaleVector, 0.15f);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
