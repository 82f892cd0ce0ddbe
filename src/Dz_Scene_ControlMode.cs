using UnityEngine;

/// <summary>
/// The steering hint, on the object tagged "controlMode".
/// </summary>
public class Dz_Scene_ControlMode : MonoBehaviour
{
    public GameObject _touchTip;
    public GameObject _slideTip;

    public void Refresh()
    {
        bool isTouch = Singleton<GL_CoreData>._instance._inputType == CONTROLMODE.Touch;
        _touchTip.SetActive(isTouch);
        _slideTip.SetActive(!isTouch);
    }
}
