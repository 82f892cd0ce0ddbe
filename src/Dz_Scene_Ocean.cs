/// <summary>
/// Moves a wave offset forward by speed times frame time; BeforeInit sets it back to zero.
/// </summary>
public class Dz_Scene_Ocean : Mono_Singleton<Dz_Scene_Ocean>
{
    public float _waveSpeed = 1f;
    public float _waveOffset;

    public void BeforeInit()
    {
        _waveOffset = 0;
    }

    public void DoUpdate(float dt)
    {
        _waveOffset += _waveSpeed * dt;
    }
}
