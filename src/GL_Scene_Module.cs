/*
 * A track piece that numbers its rows in order from a start row and finds a row by its number. On
 * clearing, it destroys each row's barrier and prop before removing itself.
 */
using System.Collections.Generic;

/// <summary>
/// A piece of track; its rows are set in the prefab.
/// </summary>
public class GL_Scene_Module : GL_ObjectBase
{
    public List<GL_Scene_Row> _rowInfos = new List<GL_Scene_Row>();
    public int _area;
    public int _index;

    /// <summary>
    /// The rows take the numbers rowNum, rowNum + 1, ...
    /// </summary>
    public void Init(int rowNum, int area, int index)
    {
        _area = area;
        _index = index;
        // Example: rowNum 10 with three rows gives 10, 11, 12.
        for (int i = 0; i < _rowInfos.Count; ++i)
        {
            _rowInfos[i]._rowNum = rowNum + i;
        }
    }

    public GL_Scene_Row GetRowInfoByRowNum(int rowNum)
    {
        foreach (var row in _rowInfos)
        {
            if (row._rowNum == rowNum)
            {
                return row;
            }
        }
        // Null when none of this module's rows carries that number.
        return null;
    }

    public void ClearData()
    {
        foreach (var row in _rowInfos)
        {
            if (row._barrier)
            {
                row._barrier.Resource_Destory();
            }
            foreach (var step in row._stepInfos)
            {
                // Null entries in the step list are skipped; SetProps(null) destroys the step's
                // prop and leaves the step empty.
                if (step != null)
                {
                    step.SetProps(null);
                }
            }
        }
        Resource_Destory();
    }
}
