// Stand-in for the sprite mask plugin: a mask with its own renderer, drawn or not.
using UnityEngine;

public class SpriteMask : MonoBehaviour
{
    public bool showMaskGraphics = true;

    Renderer maskRenderer = new Renderer();

    public Renderer getRenderer()
    {
        return maskRenderer;
    }
}
