using UnityEngine;
using UnityEngine.UI;
   
public class Dz_SlideAnim : MonoBehaviour
{

    bool bo;

    /// <summary>
    /// The argument is ignored; each call toggles the flip from its current state.
    /// </summary>
    public void FlipX(int b)
    {
        bo = !bo;
        this.GetComponent<SpriteRenderer>().flipX = bo;
    }
}
