using UnityEngine;

/// <summary>
/// Base of the scene's objects.
/// </summary>
public class GL_ObjectBase : MonoBehaviour
{
    public virtual bool DoUpdate(float dt)
    {
        return true;
    }

    /// <summary>
    /// Takes the object out of the scene.
    /// </summary>
    public void Resource_Destory()
    {
        Destroy(gameObject);
    }
}
