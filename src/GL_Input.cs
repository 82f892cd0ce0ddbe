/*
 * Turns player input into a queue of left or right directions. In Touch mode, each press not over
 * UI is classed by which half of the screen it lands on. Otherwise a horizontal swipe adds one
 * direction per touch. SInputInfo is the first-in, first-out queue: readers peek with GetInput and
 * drop the head with RemoveInput.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class GL_Input : MonoBehaviour
{
    /// <summary>
    /// Latch so one continuous swipe adds a single direction; it is reset only once no touches
    /// remain.
    /// </summary>
    bool _onceInput = false;
    public SInputInfo _inputInfo = new SInputInfo();

    public void DoUpdate()
    {

        if (Singleton<GL_CoreData>._instance._inputType == CONTROLMODE.Touch)
        {
            if (Input.GetMouseButtonDown(0))
            {
                // 根据点击位置在屏幕左半边还是右半边判断输入方向
                if (!EventSystem.current.IsPointerOverGameObject(Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1))
                {

                    float x = Input.mousePosition.x;
                    // Screen.width / 2 is integer division. With width 1080 the midpoint is 540,
                    // so a press at x 300 is Left and one at 540 or more is Right.
                    EDirection dir = Screen.width / 2 > x ? EDirection.Left : EDirection.Right;
                    _inputInfo.AddInput(dir);
                }
            }
        }
        else
        {
            if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved && UIUtils.GetPointerOverGameObject() == null)
            {
                float deltaX = Input.GetAxis("Mouse X");
                if (Mathf.Abs(deltaX) > 0.15F && !_onceInput)
                {
                    _onceInput = true;
                    EDirection dir = deltaX < 0 ? EDirection.Left : EDirection.Right;
                    _inputInfo.AddInput(dir);
                }
            }
            else if (Input.touchCount == 0)
            {
                _onceInput = false;
            }
        }
    }
}

public class SInputInfo
{
    List<EDirection> _inputList = new List<EDirection>();
    public EDirection GetInput()
    {
        if (_inputList.Count > 0)
        {
            return _inputList[0];
        }
        return EDirection.None;
    }
    public void AddInput(EDirection dir)
    {
        this._inputList.Add(dir);
    }
    public void RemoveInput()
    {
        if (_inputList.Count > 0)
        {
            _inputList.RemoveAt(0);
        }
    }
    public void Clear()
    {
        this._inputList.Clear();
    }
}
