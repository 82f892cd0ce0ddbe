/*
 * Each FlipX call toggles the sprite's horizontal flip, starting from unflipped.
 */
using UnityEngine;
using UnityEngine.UI;
   
public class Dz_SlideAnim : MonoBehaviour
{

    bool _isFlipped;

    public void FlipX(int b)
    {
        _isFlipped = !_isFlipped;
        this.GetComponent<SpriteRenderer>().flipX = _isFlipped;
    }
}
