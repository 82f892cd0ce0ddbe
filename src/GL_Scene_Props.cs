/// <summary>
/// A scene object that records which prop type it holds.
/// </summary>
public class GL_Scene_Props : GL_ObjectBase
{
    public EPropsType _propsType;
}
