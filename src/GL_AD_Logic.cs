public class GL_AD_Logic : Singleton<GL_AD_Logic>
{
    /// <summary>
    /// Plays a rewarded ad; once it is watched to the end, the reward named here is handed on.
    /// </summary>
    public void PlayAD(string name)
    {
        AdNetwork.RewardedAd.Show(name, watched =>
        {
            if (watched && name == "UnlockSkin")
            {
                Mono_Singleton<GL_BoxSystem>._instance.CB_UnlockBox();
            }
        });
    }
}
