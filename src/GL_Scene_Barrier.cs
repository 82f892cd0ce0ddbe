/// <summary>
/// A scene object that records which barrier type it is.
/// </summary>
public class GL_Scene_Barrier : GL_ObjectBase
{
    public EBarrierType _barrierType;
}
