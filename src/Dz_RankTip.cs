/*
 * A row marker drawn in the scene with two TextMeshes. SetFBRanking records its row and label at
 * faint alpha, SetActive darkens it, and IsThisRow lets callers find the marker for a row.
 */
using UnityEngine;

public class Dz_RankTip : GL_ObjectBase
{
    public TextMesh _line;
    public TextMesh _text;
    int _row;
    string _name;
    public override bool DoUpdate(float dt)
    {
        return false;
    }

    public void SetActive()
    {
        _text.color = new Color(0, 0, 0, 0.4f);
        _line.color = new Color(0, 0, 0, 0.4f);
    }

    public void SetFBRanking(int row, string str = "")
    {
        _text.color = new Color(0, 0, 0, 0.1f);
        _line.color = new Color(0, 0, 0, 0.1f);
        _row = row;
        if (!string.IsNullOrEmpty(str))
        {
            _name = str;
        }
        else
        {
            // A null or empty label falls back to language text 603.
            _name = SUIFW.LanguageMgr.GetInstance(null).ShowText(603);
        }
        _text.text = _name;
    }

    public bool IsThisRow(int row)
    {
        return row == _row;
    }

}
