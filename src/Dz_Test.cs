/*
 * On Start, asks the UGUI manager to show the start window, passing null and false.
 */
using Kit;
using UnityEngine;


public class Dz_Test : MonoBehaviour
{
    public Transform target;
    public float acc;
    public float v0;

    private void Start()
    {
        UGUI_Manager.Instance.ShowUI(UI_Path.Win_Start, null, false);
    }


    void Update()
    {
    }

    private void OnGUI()
    {
    }
}
