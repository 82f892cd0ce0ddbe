/*
 * Shows a row label on this GameObject's TextMesh. Both setters reset the text to black at 0.1
 * alpha, and SetActive raises the alpha to 0.4.
 */
using UnityEngine;

public class Dz_RowNumTip : GL_ObjectBase
{

    public override bool DoUpdate(float dt)
    {
        return false;
    }

    public void SetNum(int num)
    {
        GetComponent<TextMesh>().text = num.ToString();
        GetComponent<TextMesh>().color = new Color(0, 0, 0, 0.1f);
    }
    

    /// <summary>
    /// Only the alpha changes; the text is kept.
    /// </summary>
    public void SetActive()
    {
        GetComponent<TextMesh>().color = new Color(0, 0, 0, 0.4f);
    }

    public void SetFBRanking(string str)
    {
        GetComponent<TextMesh>().text = str;
        GetComponent<TextMesh>().color = new Color(0, 0, 0, 0.1f);
    }
}
