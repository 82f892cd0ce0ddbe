/// <summary>
/// The role screen, open under the name "EditRole".
/// </summary>
public class UI_Interface_EditRole : SUIFW.BaseUIForm
{
    /// <summary>
    /// Opens and settles the box an ad has just made ready: the first CanOpen one.
    /// </summary>
    public void OpenADBox()
    {
        GL_BoxSystem boxSystem = Mono_Singleton<GL_BoxSystem>._instance;
        for (int i = 0; i < boxSystem._boxList.Count; ++i)
        {
            GL_Box box = boxSystem._boxList[i];
            if (box.BoxState == EBoxState.CanOpen)
            {
                boxSystem.UI_OpenBox(i);
                boxSystem.UI_BoxRewardSettlement(box);
                return;
            }
        }
    }
}
