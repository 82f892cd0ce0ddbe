public class GL_Scene_Step : GL_ObjectBase
{
    public GL_Scene_Props _props;

    /// <summary>
    /// Replaces the step's prop, taking the old one out of the scene; null leaves the step empty.
    /// </summary>
    public void SetProps(GL_Scene_Props props)
    {
        if (_props)
        {
            _props.Resource_Destory();
        }
        _props = props;
    }
}
