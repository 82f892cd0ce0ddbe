/*
 * Adds num to a task type's running total; a type not yet seen starts from zero.
 */
using System.Collections.Generic;

public class GL_TaskSystem : Singleton<GL_TaskSystem>
{
    public Dictionary<ETaskType, int> _taskProgress = new Dictionary<ETaskType, int>();

    public void CheckTask(int num, ETaskType type)
    {
        _taskProgress.TryGetValue(type, out int progress);
        _taskProgress[type] = progress + num;
    }
}
