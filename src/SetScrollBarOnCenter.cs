using UnityEngine;

public class SetScrollBarOnCenter : MonoBehaviour 
{
    public UIScrollBar scrollBar;//scroll bar that displays the selected car

  void Start()
    {
        // NGUI scroll bar values run from 0 to 1; 0 is one end.
        scrollBar.value = 0;//scroll bar value 0
    }
}
